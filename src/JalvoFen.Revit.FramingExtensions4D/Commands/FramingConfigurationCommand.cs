using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using JalvoFen.Revit.FramingExtensions4D.Forms;

namespace JalvoFen.Revit.FramingExtensions4D.Commands
{
    /// <summary>Opens the framing settings tree of the selected host and its material.</summary>
    [Transaction(TransactionMode.Manual)]
    public class FramingConfigurationCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) =>
            ConfigurationWindow.Show(CreateViewModel(commandData.Application.ActiveUIDocument));

        /// <summary>
        /// The tree of the first wall, floor or roof (or type of one) in the selection: it sets the tool's host, and
        /// the material of its type's structural layer the material (a metal frames in steel, any other in wood).
        /// With no host selected, the tool's host in wood.
        /// </summary>
        public static FramingConfigurationVM CreateViewModel(UIDocument uiDocument)
        {
            var document = uiDocument.Document;
            var hostType = uiDocument.Selection.GetElementIds().Select(document.GetElement)
                .Select(element => element as HostObjAttributes ?? document.GetElement(element.GetTypeId()) as HostObjAttributes)
                .FirstOrDefault(type => type is WallType || type is FloorType || type is RoofType);
            if (hostType != null)
                GLOBAL_STATE.HostType = hostType is FloorType ? FrameHostType.FloorFrame : hostType is RoofType ? FrameHostType.RoofFrame : FrameHostType.WallFrame;
            var structure = hostType?.GetCompoundStructure();
            var layer = structure?.StructuralMaterialIndex ?? -1;
            var material = layer < 0 ? null : document.GetElement(structure.GetMaterialId(layer)) as Material;
            var materialType = material?.MaterialClass == "Metal" ? StructuralMaterialType.Steel : StructuralMaterialType.Wood;
            return new FramingConfigurationVM(GLOBAL_STATE.HostType, materialType, ConfigurationType.Wood);
        }
    }
}
