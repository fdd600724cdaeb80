using Autodesk.Revit.UI;
using JalvoFen.CommonControls.UI.TreeConfiguration;

namespace JalvoFen.Revit.FramingExtensions4D.Commands
{
    /// <summary>Shows a tree configuration window with the templates of the framing pages for a window's view model.</summary>
    internal static class ConfigurationWindow
    {
        public static Result Show(object viewModel)
        {
            var window = new TreeConfigMainWindow { DataContext = viewModel };
            TreeConfigWindowHelper.SetTemplateDictionaries(window);
            return window.ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
        }
    }
}
