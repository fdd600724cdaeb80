using System.Windows.Controls;

namespace JalvoFen.Wpf.Styles.CustomTemplates.TabControls
{
    /// <summary>The suite's tab control.</summary>
    public class MainTabControl : TabControl
    {
    }
}
