using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalvoFen.Revit.FramingExtensions4D;
using JalvoFen.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Commands;
using JalvoFen.Revit.FramingExtensions4D.Forms;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using JalvoFen.Revit.FramingExtensions4D.Forms.SmartDetails.VM;
using JalvoFen.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using Prism.Events;
using Xunit;

namespace JalvoFen.Tests
{
    public class FramingConfigurationTests
    {
        /// <summary>Runs the job in the given tool state, restoring the defaults after.</summary>
        private static T InState<T>(Func<T> job, FrameHostType host = FrameHostType.WallFrame, bool concrete = false, bool openAll = false)
        {
            (GLOBAL_STATE.HostType, GLOBAL_STATE.ConcreteTool, GLOBAL_SETTINGS.OPEN_ALL_TREE) = (host, concrete, openAll);
            try { return job(); }
            finally { (GLOBAL_STATE.HostType, GLOBAL_STATE.ConcreteTool, GLOBAL_SETTINGS.OPEN_ALL_TREE) = (FrameHostType.WallFrame, false, false); }
        }

        [Fact]
        public void TheManifestNamesTheManualCommandsThatOpenTheWindows()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var addIns = XDocument.Load(Path.Combine(folder, "JalvoFen.Revit.FramingExtensions4D.addin")).Root.Elements("AddIn").ToList();
            var assembly = typeof(TreeNodesInfoVM).Assembly;
            Assert.Equal(5, addIns.Select(a => (string)a.Element("AddInId")).Distinct().Count());
            Assert.All(addIns.Select(a => assembly.GetType((string)a.Element("FullClassName"), true)), command =>
            {
                Assert.True(typeof(IExternalCommand).IsAssignableFrom(command));
                Assert.Equal(TransactionMode.Manual, ((TransactionAttribute)Attribute.GetCustomAttribute(command, typeof(TransactionAttribute))).Mode);
            });
            Assert.All(addIns, a => Assert.Equal(assembly.GetName().Name + ".dll", (string)a.Element("Assembly")));
        }

        [Fact]
        public void HostPresetsChangeIconsPreviewsAndShownNodes()
        {
            var wall = new TreeNodesInfoVM(FrameHostType.WallFrame);
            var floor = new TreeNodesInfoVM(FrameHostType.FloorFrame);
            var roof = new TreeNodesInfoVM(FrameHostType.RoofFrame);
            var steel = new TreeNodesInfoVM(FrameHostType.WallFrame, StructuralMaterialType.Steel);

            Assert.Equal(("Wall Framing", true, "OpeningFrame", "Bridging"), (wall.WallFraming.DisplayName, wall.DoorFraming.IsVisible, wall.WindowFraming.PreviewResourceImage, wall.Nogging2.PreviewResourceImage));
            Assert.Equal((FrameHostType.FloorFrame, false, false, "FloorWallFrame", "FloorOpeningFrame", "FloorNogging"),
                (floor.Ft, floor.DoorFraming.IsVisible, floor.LConnection.IsVisible, floor.CommonSettings.PreviewResourceImage, floor.WindowFraming.PreviewResourceImage, floor.Nogging.PreviewResourceImage));
            Assert.EndsWith(@"Tree\FloorFrame\Noging.png", floor.Nogging.ResourceImage);
            Assert.Equal((FrameHostType.RoofFrame, "Beam Along Edge", "RoofOpeningFrame", "Bracing"), (roof.Ft, roof.Ridge.DisplayName, roof.Ridge.PreviewResourceImage, roof.Brace.PreviewResourceImage));
            Assert.EndsWith(@"Tree\RoofFrame\ContinuousNoging.png", roof.Nogging2.ResourceImage);
            Assert.Equal("Bridging", steel.Nogging.PreviewResourceImage);
            Assert.EndsWith(@"Tree\Bridging.png", steel.Nogging2.ResourceImage);
            Assert.Equal("Rafters and Plates", InState(() => new TreeNodesInfoVM().WallFraming.DisplayName, FrameHostType.RoofFrame));
        }

        [Fact]
        public void TheCommandShowsThePresetOfTheSelectedHostAndItsStructuralMaterial()
        {
            var doc = new Document();
            ElementType HostType(ElementType type, string materialClass)
            {
                var material = doc.AddElement(new Material { MaterialClass = materialClass });
                ((HostObjAttributes)type).SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(new[]
                {
                    new CompoundStructureLayer(0.1, MaterialFunctionAssignment.Finish1, ElementId.InvalidElementId),
                    new CompoundStructureLayer(0.2, MaterialFunctionAssignment.Structure, material.Id),
                }));
                return doc.AddElement(type);
            }
            var floor = new Floor();
            floor.ChangeTypeId(HostType(new FloorType(), "Wood").Id);
            var steelWall = HostType(new WallType(), "Metal");
            var stud = doc.AddElement(new FamilyInstance());
            var app = new UIApplication(new UIDocument(doc));
            FramingConfigurationVM Tree(FrameHostType tool, params Element[] selected)
            {
                app.ActiveUIDocument.Selection.SetElementIds(selected.Select(e => e.Id).ToList());
                return InState(() => FramingConfigurationCommand.CreateViewModel(app.ActiveUIDocument), tool);
            }

            var floorTree = Tree(FrameHostType.WallFrame, stud, doc.AddElement(floor));
            Assert.Equal((FrameHostType.FloorFrame, "Floor Framing", false), (floorTree.Preset.Ft, floorTree["WallFraming"].Name, floorTree["DoorFraming"].IsVisible));
            var steelTree = Tree(FrameHostType.RoofFrame, steelWall);
            Assert.Equal((FrameHostType.WallFrame, "Bridging", null), (steelTree.Preset.Ft, steelTree["Bridging"].RuleParamProvider[0].DisplayName, steelTree["Nogging"]));
            var unselected = Tree(FrameHostType.RoofFrame, stud);
            Assert.Equal((FrameHostType.RoofFrame, "Rafters and Plates"), (unselected.Preset.Ft, unselected["WallFraming"].Name));
        }

        [Fact]
        public void SystemPresetsBuildOnTheLogPreset()
        {
            var log = TreeNodesInfoVM.GetLogInfo(FrameHostType.FloorFrame);
            var sidingFloor = TreeNodesInfoVM.GetSidingInfo(FrameHostType.FloorFrame);
            var sidingWall = TreeNodesInfoVM.GetSidingInfo(FrameHostType.WallFrame);
            var vertical = TreeNodesInfoVM.GetVerticalSidingInfo(FrameHostType.WallFrame);
            var battenWall = TreeNodesInfoVM.GetBattenInfo(FrameHostType.WallFrame);
            var battenRoof = TreeNodesInfoVM.GetBattenInfo(FrameHostType.RoofFrame);
            var nailer = TreeNodesInfoVM.GetNailerInfo(FrameHostType.WallFrame, ConfigurationType.Siding);

            Assert.Equal((ConfigurationType.WoodLog, FrameHostType.WallFrame, "Wood Log", false, "LogWallFraming_Bottom_Plate_Cut"),
                (log.Ct, log.Ft, log.Nogging.DisplayName, log.Brace.IsVisible, log.DoorFraming.PreviewResourceImage));
            Assert.Equal(("Transverse Flooring", "Flooring", "Longitudinal Flooring", false, "FlooringWallFrame"),
                (sidingFloor.Nogging.DisplayName, sidingFloor.Nogging2.DisplayName, sidingFloor.VerticalNogging.DisplayName, sidingFloor.DoorFraming.IsVisible, sidingFloor.CommonSettings.PreviewResourceImage));
            Assert.Equal(("Horizontal Siding", "NoggingNotAlternating", true), (sidingWall.Nogging.DisplayName, sidingWall.Nogging2.PreviewResourceImage, sidingWall.CutOpenings.IsVisible));
            Assert.Equal((ConfigurationType.VerticalSiding, "VerticalSidingWallFrame", "LogOpeningFrame"), (vertical.Ct, vertical.CommonSettings.PreviewResourceImage, vertical.Nogging.PreviewResourceImage));
            Assert.Equal((ConfigurationType.Batting, "Horizontal Nailer", "Secondary Horizontal Nailer", "Vertical Nogging", "HorizontalNailerWallFrame"),
                (battenWall.Ct, battenWall.Nogging.DisplayName, battenWall.Nogging2.DisplayName, battenWall.VerticalNogging.DisplayName, battenWall.CommonSettings.PreviewResourceImage));
            Assert.Equal(("Batten", false, "BattenFreeEnd"), (battenRoof.Nogging.DisplayName, battenRoof.Nogging2.IsVisible, battenRoof.FConnection.PreviewResourceImage));
            Assert.Equal((ConfigurationType.Siding, "NailerWallFrame", false, true), (nailer.Ct, nailer.CommonSettings.PreviewResourceImage, nailer.Brace.IsVisible, nailer.TConnection.IsVisible));
        }

        [Fact]
        public void ThePresetIsAppliedToTheNodesOfTheTree()
        {
            var floor = new FramingConfigurationVM(FrameHostType.FloorFrame, StructuralMaterialType.Wood, ConfigurationType.Wood);
            Assert.Equal(("Door Framing", false), (floor["DoorFraming"].Name, floor["DoorFraming"].IsVisible));
            Assert.Equal(("Details on Joists", true), (floor["DetailsOnStud"].DisplayName, floor["WindowFraming"].IsVisible));
            Assert.EndsWith(@"Tree\FloorFrame\Wall_Framing.png", floor["WallFraming"].ImageResourceName);

            var steel = new FramingConfigurationVM(FrameHostType.WallFrame, StructuralMaterialType.Steel, ConfigurationType.Wood);
            Assert.Equal(("Nogging", "Secondary Nogging"), (steel["Bridging"].Name, steel["Bridging2"].Name));
            Assert.EndsWith(@"Tree\Bridging.png", steel["Bridging"].ImageResourceName);

            var everything = InState(() => new FramingConfigurationVM(FrameHostType.FloorFrame, StructuralMaterialType.Wood, ConfigurationType.Wood), openAll: true);
            Assert.True(everything["DoorFraming"].IsVisible);
        }

        [Fact]
        public void RuleRowsAreNamedFromTheirStudTypes()
        {
            string[] Names(FramingConfigurationVM vm, string tag) => vm[tag].RuleParamProvider.Select(r => r.DisplayName).ToArray();
            var wood = new FramingConfigurationVM(FrameHostType.WallFrame, StructuralMaterialType.Wood, ConfigurationType.Wood);
            var nested = (Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings.DoubleTabOpeningRuleParameterProviderBase)wood["OpeningFraming"].RuleParamProvider[2];

            Assert.Equal(new[] { "Top Stud", "Bottom Plate Cut", "Bottom Stud", "Vertical Stud", "My Studs" }, Names(wood, "WallFraming"));
            Assert.Equal(new[] { "Nogging Stud", "Nogging Stud II" }, Names(wood, "Nogging"));
            Assert.Equal(new[] { "Nogging Stud", "Nogging Stud 2" }, Names(wood, "Nogging2"));
            Assert.Equal(new[] { "Header Stud", "Header Sill", "Joined Opening" }, Names(wood, "OpeningFraming"));
            Assert.Equal(new[] { "Bottom Trimmer Stud", "Top Trimmer Stud" },
                ((IEnumerable<Revit.FramingExtensions4D.Forms.RP.IRuleParameterExtendedProvider>)nested.RuleParameters[0].ValueObject).Select(r => r.DisplayName));
            Assert.Equal("Bridging", Names(new FramingConfigurationVM(FrameHostType.WallFrame, StructuralMaterialType.Steel, ConfigurationType.Wood), "Bridging")[0]);
            Assert.Equal("Batting II", Names(new FramingConfigurationVM(FrameHostType.WallFrame, StructuralMaterialType.Wood, ConfigurationType.Batting), "Nogging")[1]);
        }

        [Fact]
        public void PreviewKeysJoinTheSystemPrefixToTheImageOfTheRow()
        {
            var wall = new TreeNodesInfoVM(FrameHostType.WallFrame);
            var roof = new TreeNodesInfoVM(FrameHostType.RoofFrame);
            var log = TreeNodesInfoVM.GetLogInfo(FrameHostType.WallFrame);
            var batten = TreeNodesInfoVM.GetBattenInfo(FrameHostType.WallFrame);

            Assert.Equal(new[] { "WindowFraming_Header", "OpeningFrame", "WallFraming_Vertical_Stud", "OpeningFrame" }, new[]
            {
                wall.GetPreviewImage("OpeningFraming", StudType.TopSupportHeaderStud), wall.GetPreviewImage("WindowFraming", StudType.VerticalStud),
                wall.GetPreviewImage("WallFraming", StudType.VerticalStud), wall.GetPreviewImage("Ridge", StudType.RidgeStud),
            });
            Assert.Equal(new[] { "FloorWallFraming_Top_Plate", "FloorWindowFraming_Sill", "RoofDoorFraming" },
                new[] { roof.GetPreviewImage("WallFraming", StudType.TopStud), roof.GetPreviewImage("DoorFraming", StudType.SillStud), roof.GetPreviewImage("DoorFraming", StudType.BottomCripleStud) });
            Assert.Equal(new[] { "LogWallFraming_Bottom_Plate__Not_Cut", "LogWallFraming_Bottom_Plate", "LogNogging" },
                new[] { log.GetPreviewImage("Bottom_Plate__Not_Cut", StudType.BottomStud), log.GetPreviewImage("WallFraming", StudType.BottomStud), log.GetPreviewImage("Nogging", StudType.NoggingStud) });
            Assert.Equal("BattenDoorFraming_King_Studs", batten.GetPreviewImage("DoorFraming", StudType.KingStud));

            var tree = new FramingConfigurationVM(FrameHostType.WallFrame, StructuralMaterialType.Wood, ConfigurationType.WoodLog);
            Assert.Equal(new[] { "LogWallFraming_Top_Plate", "LogWallFraming_Bottom_Plate_Cut", "LogWallFraming_Bottom_Plate__Not_Cut" },
                tree["WallFraming"].RuleParamProvider.Take(3).Select(r => r.PreviewImage));
        }

        [Fact]
        public void TheConcreteToolHidesRidgeBraceAndNoggingUnlessTheWholeTreeIsOpen()
        {
            var concrete = InState(() => TreeNodesInfoVM.GetSidingInfo(FrameHostType.WallFrame), concrete: true);
            Assert.Equal((false, false), (concrete.Ridge.IsVisible, concrete.Brace.IsVisible));
            Assert.False(InState(() => TreeNodesInfoVM.GetNailerInfo(FrameHostType.WallFrame, ConfigurationType.Wood), concrete: true).Nogging.IsVisible);
            Assert.True(InState(TreeNodesInfoVM.IsConcreteVisible, concrete: true, openAll: true));
            Assert.True(TreeNodesInfoVM.GetSidingInfo(FrameHostType.WallFrame).Ridge.IsVisible);
        }

        [Fact]
        public void FrontGeometryIsLockedOnWhileSideOrBackIsShown()
        {
            var visibility = new VisibilityVM { Side = false };
            visibility.PropertyChanged += visibility.SettingsChangeed;
            visibility.Front = false;
            Assert.False(visibility.IsMainGeomentryFrontReadOnly);
            visibility.Back = true;
            Assert.Equal((true, true), (visibility.Front, visibility.IsMainGeomentryFrontReadOnly));
            visibility.Back = false;
            Assert.False(visibility.IsMainGeomentryFrontReadOnly);

            var settings = new ConfigurationSettingsMainViewModel(visibility, new[] { new Revit.FramingExtensions4D.DimensionSideAndJoinBetweenItem { Position = DimensionElementsInViewPosition.Sides } });
            settings.Visibility.Side = true;
            Assert.Equal((true, false), (settings.Visibility.IsMainGeomentryFrontReadOnly, visibility.Side));
            Assert.Equal("Side elements in view", settings.Sides.Single().Name);
        }

        [Fact]
        public void TheCategoryComboboxWritesTheRuleAndAnnouncesTheChange()
        {
            var rule = new ElementMeasureRule();
            var aggregator = new EventAggregator();
            var announced = 0;
            aggregator.GetEvent<CategoriesForParametersChangedEvent>().Subscribe(() => announced++);
            var combobox = new FilterParametersCategoryComboboxVm(rule, aggregator);

            Assert.Equal(("<No Selection>", BuiltInCategory.INVALID), (combobox.AvailableItems[0].DisplayName, combobox.CurrentItem));
            Assert.Contains(combobox.AvailableItems, i => i.Value == BuiltInCategory.OST_Walls && i.DisplayName == "Walls");
            combobox.CurrentItem = BuiltInCategory.OST_Doors;
            Assert.Equal((BuiltInCategory.OST_Doors, 1), (rule.ParametersCategory, announced));
        }

        [Fact]
        public void MarkParametersWriteTheFramingAndItsLayer()
        {
            var doc = new Document();
            var beam = doc.AddElement(new FamilyInstance());
            foreach (var name in new[] { "Framing", "Framing Layer", "Mark", "Wood Grade" }) beam.AddParameter(new Parameter(name, StorageType.String, "old"));
            var bare = doc.AddElement(new FamilyInstance());
            using (var t = new Transaction(doc, "Mark"))
            {
                t.Start();
                new MarkParametersWithFramingLayer { Framing = "W12", Mark = "S1", WoodGrade = "C24" }.Apply(beam);
                new MarkParametersWithFramingLayer { Framing = "W12" }.Apply(bare, true);
                t.Commit();
            }
            Assert.Equal(new[] { "W12", "", "S1", "old" }, beam.Parameters.Cast<Parameter>().Select(p => p.AsString()));
        }

        [Fact]
        public void TabsShowTheirPicturesAndAddOrRemovePagesAsTheirOwnersAllow()
        {
            var sheathing = new SheathingConfigurationVM();
            var connection = (MouseMoveChangeImageTabBase)sheathing.Tabs.Single(t => t.DisplayName == "T Connection - Inner Sheathing");
            Assert.EndsWith(@"Tabs\T\TConnectionTree_Tab1_2D.png", connection.TabInnerImage);
            Assert.EndsWith(@"Tabs\T\TConnectionTree_Tab1_3D.png", connection.TabMouseOverImage);
            Assert.False(connection.AddTabCommand.CanExecute(null));

            var details = new SmartDetailsConfigVM();
            var side = (TreeViewTabProviderWithAddRemove)details.Tabs[1];
            side.AddTabCommand.Execute(null);
            Assert.IsType<PointSideFacesTab>(details.Tabs[2]);
            while (details.Tabs.Count < SmartDetailsConfigVM.MaxTabs) side.AddTabCommand.Execute(null);
            Assert.False(side.AddTabCommand.CanExecute(null));
            foreach (var tab in details.Tabs.Cast<TreeViewTabProviderWithAddRemove>().ToList()) tab.RemoveTabCommand.Execute(null);
            Assert.Single(details.Tabs);
            var culture = CultureInfo.CurrentUICulture;
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            try { Assert.EndsWith(@"Tabs\PointEndFacesTree_Tab1_2D_EN.png", ((TreeViewTabProviderWithAddRemove)new SmartDetailsConfigVM().Tabs[0]).TabInnerImage); }
            finally { CultureInfo.CurrentUICulture = culture; }

            var cnc = new AdvancedConfigVM();
            var siding = (TreeViewTabProviderWithAddRemove)cnc.Tabs.Last();
            siding.AddTabCommand.Execute(null);
            siding.RemoveTabCommand.Execute(null);
            ((TreeViewTabProviderWithAddRemove)cnc.Tabs.Last()).RemoveTabCommand.Execute(null);
            Assert.Equal((1, false), (cnc.Tabs.Count(t => t.TAG == AdvancedConfigVM.SidingNailingTag), siding.TabOutterImageVisible));
            Assert.EndsWith(@"CNC\SidingNailing_Tab_2D.png", ((TreeViewTabProviderWithAddRemove)cnc.Tabs.Last()).TabInnerImage);
        }
    }
}
