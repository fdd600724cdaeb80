using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.ElementExtentions;
using JalvoFen.SplitExtentions.Persistance;

namespace JalvoFen.FloorPanelLayout.View.Panel
{
    /// <summary>Opens the panel settings of the active document with the user's saved settings.</summary>
    [Transaction(TransactionMode.Manual)]
    public class PanelSettingCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var window = new PanelSettingWindow(new DocumentContainer(commandData.Application.ActiveUIDocument), PanelSettings.Load(), new PanelSettingVisibilitySettings());
            return window.ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
        }
    }
}
