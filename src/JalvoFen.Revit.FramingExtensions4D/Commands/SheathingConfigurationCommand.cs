using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace JalvoFen.Revit.FramingExtensions4D.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class SheathingConfigurationCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) =>
            ConfigurationWindow.Show(new SheathingConfigurationVM());
    }
}
