using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using JalvoFen.Revit.FramingExtensions4D.Forms;

namespace JalvoFen.Revit.FramingExtensions4D.Commands
{
    /// <summary>Opens the framing settings tree of the tool's host, for wood.</summary>
    [Transaction(TransactionMode.Manual)]
    public class FramingConfigurationCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) =>
            ConfigurationWindow.Show(new FramingConfigurationVM(GLOBAL_STATE.HostType, StructuralMaterialType.Wood, ConfigurationType.Wood));
    }
}
