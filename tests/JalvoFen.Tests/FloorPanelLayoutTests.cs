using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.ElementExtentions;
using JalvoFen.ElementUtils;
using JalvoFen.FloorPanelLayout.Common;
using JalvoFen.FloorPanelLayout.Helpers;
using JalvoFen.SplitExtentions.Persistance;
using JalvoFen.Utilities.AppDomainUtils;
using Xunit;

namespace JalvoFen.Tests
{
    public class FloorPanelLayoutTests
    {
        private static string TempFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ManifestNamesTheManualCommandOfThePanelSettings()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var addIn = XDocument.Load(Path.Combine(folder, "JalvoFen.FloorPanelLayout.View.addin")).Root.Element("AddIn");
            var assembly = System.Reflection.Assembly.LoadFrom(Path.Combine(folder, (string)addIn.Element("Assembly")));
            var command = assembly.GetType((string)addIn.Element("FullClassName"), true);
            Assert.True(typeof(IExternalCommand).IsAssignableFrom(command));
            Assert.Equal(TransactionMode.Manual, command.GetCustomAttributes(typeof(TransactionAttribute), false).Cast<TransactionAttribute>().Single().Mode);
        }

        [Fact]
        public void SettingsAreSavedAndReadBackWithoutTheFileLists()
        {
            var path = Path.Combine(TempFolder(), "settings", "PanelSettings.xml");
            var settings = PanelSettings.Load(path);
            Assert.Null(settings.PrecastFloorType);
            settings.SharedParameterWidthName = "Panel Width";
            settings.SharedParameterLengthName = "Panel Length";
            settings.PrecastFloorType = "Precast 200";
            settings.CastInPlaceFloorType = "Concrete 250";
            settings.HoleType = "Round Holes";
            settings.InsertHoles = true;
            settings.HoleTypeFiles = new List<string> { "Round Holes" };
            settings.Save();

            var read = PanelSettings.Load(path);
            Assert.Equal(new object[] { "Panel Width", "Panel Length", "Precast 200", "Concrete 250", "Round Holes", true, path },
                new object[] { read.SharedParameterWidthName, read.SharedParameterLengthName, read.PrecastFloorType, read.CastInPlaceFloorType, read.HoleType, read.InsertHoles, read.FilePath });
            Assert.Empty(read.HoleTypeFiles);
        }

        [Fact]
        public void HoleTypesAreTheVoidSpacingFamiliesLessTheLayoutLines()
        {
            var appData = ApplicationData.Folder;
            ApplicationData.Folder = TempFolder();
            try
            {
                // As the panel settings window lists them, from the folder where the void-spacing settings keep the families.
                var folder = HelperUtils.GetActiveLocation(new DocumentContainer(new UIDocument(new Document())));
                var excluded = new List<string> { GlobalParameters.NameRegionLayoutLine, GlobalParameters.NamePanelLayoutLine };
                Assert.Empty(DirectoryVoidSpacingsExtractor.GetFileNames(folder, excluded));
                Directory.CreateDirectory(DirectoryVoidSpacingsExtractor.VoidSpacingsFolder);
                foreach (var file in new[] { "Square.rfa", "Round.rfa", GlobalParameters.NamePanelLayoutLine + ".rfa", GlobalParameters.NameRegionLayoutLine + ".rfa", "readme.txt" })
                    File.WriteAllText(Path.Combine(DirectoryVoidSpacingsExtractor.VoidSpacingsFolder, file), "");

                Assert.Equal(new[] { "Round", "Square" }, DirectoryVoidSpacingsExtractor.GetFileNames(folder, excluded));
            }
            finally
            {
                Directory.Delete(ApplicationData.Folder, true);
                ApplicationData.Folder = appData;
            }
        }

        [Fact]
        public void OnlySharedParametersOfTheSpecAreOfferedAndPicked()
        {
            var doc = new Document();
            doc.AddElement(new SharedParameterElement { Name = "Panel Width", DataTypeId = SpecTypeId.Length.TypeId });
            doc.AddElement(new SharedParameterElement { Name = "Panel Area", DataTypeId = "autodesk.spec.aec:area-2.0.0" });
            doc.AddElement(new SharedParameterElement { Name = "Panel Length", DataTypeId = SpecTypeId.Length.TypeId });
            string picked = null;
            object[] offered = null;

            var shown = Dialogs.Handle(() => picked = ParamUtils.GetGlobalSharedParameter(doc, SpecTypeId.Length, "Width"), form =>
            {
                var list = form.Controls.OfType<ListBox>().Single();
                offered = list.Items.Cast<object>().ToArray();
                list.SelectedIndex = 1;
                ((Button)form.AcceptButton).PerformClick();
            });

            Assert.Equal(new[] { "Width" }, shown);
            Assert.Equal(new object[] { "Panel Length", "Panel Width" }, offered);
            Assert.Equal("Panel Width", picked);
            Dialogs.Handle(() => picked = ParamUtils.GetGlobalSharedParameter(doc, SpecTypeId.Length, "Width"));
            Assert.Null(picked);
            Assert.True(ParamUtils.ExistsSelectedGlobalSharedParameter(doc, "Panel Area"));
            Assert.False(ParamUtils.ExistsSelectedGlobalSharedParameter(doc, "Panel Depth") || ParamUtils.ExistsSelectedGlobalSharedParameter(doc, null));
        }
    }
}
