using System.IO;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views;

namespace JalvoFen.Revit.FramingExtensions4D.Commands
{
    /// <summary>Opens the dimensioning panel on the configurations kept in the dimensioning folder, with its settings beside them.</summary>
    [Transaction(TransactionMode.Manual)]
    public class FramingDimensioningCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var folder = ConfigurationRepositoryPathUtils.GetPathToFrameDimensioningConfigurationsMainFolder();
            var viewModel = new AsyncMainViewModel(commandData.Application.ActiveUIDocument, new DimensionConfigurationRepository(folder),
                Path.Combine(Path.GetDirectoryName(folder), "Panel Settings.xml"));
            new CollapsableAsyncMainView(viewModel, FramingLocalizationUtils.GetString("globalCaptionFramingDimensioning", "Framing Dimensioning")).ShowDialog();
            return Result.Succeeded;
        }
    }
}
