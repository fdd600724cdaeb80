using System.Windows;

namespace JalvoFen.Common.UI.ViewInitialization
{
    /// <summary>Prepares a window before it shows (owner, position, theme).</summary>
    public interface IViewInitializer
    {
        void InitializeView(Window window);
    }
}
