using System.Windows;

namespace JalvoFen.Common.UI.ViewInitialization.ViewInitiliazers
{
    /// <summary>Leaves the window as it is.</summary>
    public class EmptyViewInitializer : IViewInitializer
    {
        public void InitializeView(Window window)
        {
        }
    }
}
