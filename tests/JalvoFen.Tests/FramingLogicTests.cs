using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using JalvoFen.CommonControls.UI.RepositoriesUI.RepositoryPath.ViewModel;
using JalvoFen.CommonControls.UI.UserSettings;
using JalvoFen.Revit.FramingExtensions4D;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Opening;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Profile;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.CustomJoins;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Host;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Nogging;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Parameters;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Update;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter;
using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins;
using JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model.JoinOption;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mirror.Persistance;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using JalvoFen.Utilities.AppDomainUtils;
using Xunit;

namespace JalvoFen.Tests
{
    public class FramingLogicTests
    {
        private static void InTransaction(Document doc, Action job)
        {
            using (var t = new Transaction(doc, "Framing"))
            {
                t.Start();
                job();
                t.Commit();
            }
        }

        [Fact]
        public void MirrorRecordsAddUpWhileTheMirroredHostRecordIsReplaced()
        {
            var doc = new Document();
            var host = doc.AddElement(new Element());
            var hosts = new MirrorHostInfoProvider();
            var origin = new MirroredFrameHostInfoProvider();
            InTransaction(doc, () =>
            {
                hosts.SetValue(host, new MirrorHostInfo { MirroredHostUniqueIds = { "a", "b" } });
                hosts.SetValue(host, new MirrorHostInfo { MirroredHostUniqueIds = { "b", "c" } });
                origin.SetValue(host, new MirroredFrameHostInfo { OriginalHostUniqueId = "x" });
                origin.SetValue(host, new MirroredFrameHostInfo { OriginalHostUniqueId = "y" });
            });
            Assert.Equal(new[] { "a", "b", "c" }, hosts.Provide(host).MirroredHostUniqueIds);
            Assert.Equal("y", origin.Provide(host).OriginalHostUniqueId);

            InTransaction(doc, () => hosts.ClearPersistedData(host));
            Assert.Null(hosts.Provide(host));
            Assert.Equal("y", origin.Provide(host).OriginalHostUniqueId);
            Assert.Throws<Autodesk.Revit.Exceptions.ModificationOutsideTransactionException>(() => origin.ClearPersistedData(host));
        }

        private static ProfileSegment Segment(double dx, double dz) => new ProfileSegment(Line.CreateBound(XYZ.Zero, new XYZ(dx, 0, dz)));

        [Fact]
        public void PerpendicularJointsGetEndOrTConnectionFlagsByTheSegmentsPitch()
        {
            Assert.IsType<EmptyLeftRightSetter>(LeftRightSetterFactory.Create(true, false, XYZ.BasisZ, true, false, true));
            Assert.IsType<EmptyLeftRightSetter>(LeftRightSetterFactory.Create(true, false, XYZ.BasisZ, false, false, false));
            Assert.IsType<StandartLeftRightSetter>(LeftRightSetterFactory.Create(true, false, XYZ.BasisZ, false, false, true));
            var setter = LeftRightSetterFactory.Create(false, false, XYZ.BasisZ, true, true, false);

            var (upright, flat, next, sloped) = (Segment(0, 1), Segment(1, 0), Segment(1, 0), Segment(1, 1));
            setter.CurrentIsPerpendicularSetNext(upright, next);
            setter.CurrentIsPerpendicularSetNext(flat, sloped);
            Assert.Equal((true, false, false, true), (next.IsEndLeft, next.IsTConnectionStart, sloped.IsEndLeft, sloped.IsTConnectionStart));
            setter.NextIsPerpendicularSetCurrent(flat, upright);
            setter.NextIsPerpendicularSetCurrent(next, sloped);
            Assert.Equal((true, false, false, true), (flat.IsEndRight, flat.IsTConnectionEnd, next.IsEndRight, next.IsTConnectionEnd));

            var tilted = Segment(1, 0);
            new StandartLeftRightSetter(true, true, XYZ.BasisX).CurrentIsPerpendicularSetNext(tilted, sloped);
            Assert.True(sloped.IsEndLeft);
            var untouched = Segment(1, 0);
            new EmptyLeftRightSetter().CurrentIsPerpendicularSetNext(upright, untouched);
            Assert.False(untouched.IsEndLeft || untouched.IsTConnectionStart);
            Assert.Equal(new[] { true, true, false, false, false }, new[] { (1, 0), (0, 1), (1, 1), (0, 0), (2, 0) }.Select(c => new LeftRightManager(c.Item1, c.Item2).IsTopOrBottomSegmentSingleOne()));
        }

        /// <summary>A frame of studs at x = 4, 0, 2 (the one at 2 built in place) and a top plate, in a host of its own.</summary>
        private static (Document, FramingHost, TotalFrame) Frame(bool main = true)
        {
            var doc = new Document();
            var host = new FramingHost(doc.AddElement(new Element()), null, new FrameVectors(XYZ.BasisX, XYZ.BasisZ));
            var frame = new TotalFrame(host.Fv) { IsMainFrame = main };
            foreach (var (x, type) in new[] { (4.0, StudType.VerticalStud), (0.0, StudType.VerticalStud), (2.0, StudType.TopCrippleStud) })
            {
                var beam = doc.AddElement(new FamilyInstance());
                beam.AddParameter(new Parameter(FramingParameterUtils.BuildInPlaceParameterName, StorageType.Integer, x == 2 ? 1 : 0));
                frame.Members.Add(new LineBeamAndSegmentUID(Line.CreateBound(new XYZ(x, 0, 0), new XYZ(x, 0, 8)), "s" + x, beam, type));
            }
            frame.Members.Add(new LineBeamAndSegmentUID(Line.CreateBound(new XYZ(0, 0, 8), new XYZ(4, 0, 8)), "top", doc.AddElement(new FamilyInstance()), StudType.TopStud));
            host.Frames.Add(frame);
            return (doc, host, frame);
        }

        [Fact]
        public void FreeVerticalNoggingRunsBetweenTheVerticalMembersOfTheFrameItAlignsWith()
        {
            var (doc, host, main) = Frame();
            var sheathing = new TotalFrame(host.Fv);
            host.Frames.Add(sheathing);
            var settings = new VerticalFreeNogingInfo();
            settings.Settings.OpeningSettings.DontTakeBuildInPlace = true;
            sheathing.VerticalFreeNoggingManager.Settings.Settings = settings;

            var lines = new VerticalFreeNoggingCalculator(host, sheathing).GetMainFrameLines(false);
            Assert.Equal(new[] { "s0", "s2", "s4" }, lines.Select(l => l.SegmentUID));
            Assert.True(settings.Settings.OpeningSettings.DontTakeBuildInPlace);
            Assert.Empty(new VerticalFreeNoggingCalculator(host, sheathing).GetMainFrameLines(true));
            Assert.Empty(new VerticalFreeNoggingCalculator(host, main).GetMainFrameLines(false));

            InTransaction(doc, () => doc.Delete(main.Members[1].SegmentBeam.Id));
            Assert.Equal(new[] { "s4" }, Revit.FramingExtensions4D.Classes.Services.GetFrameElement.TotalFrameUtils.GetVerticalLinesAndBeams(main, doc, null, settings.Settings, true).Select(l => l.SegmentUID));
        }

        [Fact]
        public void BuildInPlaceIsResetOnTheStudsOnly()
        {
            var (doc, host, frame) = Frame();
            frame.Members.Last().SegmentBeam.AddParameter(new Parameter(FramingParameterUtils.BuildInPlaceParameterName, StorageType.Integer, 1));
            InTransaction(doc, () => new NulifyBuildInPlaceParameters(frame, doc).SetBuildInPlaceToFalse());
            Assert.Equal(new[] { 0, 0, 0, 1 }, frame.Members.Select(m => m.SegmentBeam.LookupParameter(FramingParameterUtils.BuildInPlaceParameterName).AsInteger()));
        }

        [Fact]
        public void ACustomJoinItemTurnedToTheJoiningLayerTakesThatLayersWidthAsDepth()
        {
            var doc = new Document();
            FamilySymbol Symbol(double depth)
            {
                var symbol = doc.AddElement(new FamilySymbol { FamilyName = "Stud" });
                symbol.AddParameter(new Parameter("Width", StorageType.Double, 0.15));
                symbol.AddParameter(new Parameter("Depth", StorageType.Double, depth));
                return symbol;
            }
            var (own, core, joining) = (Symbol(0.3), Symbol(0.4), Symbol(0.5));
            var item = new CustomJoinItemWithType();
            item.JoinItemDefinition.RotatedPosition = JoinItemRotatedPositionType.AutomaticDepthByJoining;
            item.TypeDefinition.FamilyName = "Stud";
            (item.TypeDefinition.Width, item.TypeDefinition.Depth) = (0.15, 0.3);
            var provider = new FamilySymbolAndDimensionDataProvider();

            Assert.Equal(own, provider.GetCustomItemSymbol(item, doc, 0.4, 0.5).Symbol);
            item.JoinItemDefinition.Rotate90 = true;
            var turned = provider.GetCustomItemSymbol(item, doc, 0.4, 0.5);
            Assert.Equal((joining, 0.5, false), (turned.Symbol, turned.Depth, item.TypeDefinition.IsDepthDefinedByExternalSources));
            Assert.Equal(own, provider.GetCustomItemSymbol(item, doc, 0.4, 0).Symbol);
            item.TypeDefinition.IsDepthDefinedByExternalSources = true;
            Assert.Equal(core, provider.GetCustomItemSymbol(item, doc, 0.4, 0).Symbol);
            Assert.Null(provider.GetCustomItemSymbol(item, doc, 0.6, 0).Symbol);
        }

        [Fact]
        public void APartLiesInTheLayerOfItsMaterial()
        {
            var doc = new Document();
            var type = doc.AddElement(new WallType());
            var wall = doc.AddElement(new Element());
            var part = doc.AddElement(new Part());
            part.AddParameter(new Parameter("Material", StorageType.ElementId, new ElementId(2)));
            InTransaction(doc, () =>
            {
                wall.ChangeTypeId(type.Id);
                type.SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(new[] { 1, 2, 3 }
                    .Select(m => new CompoundStructureLayer(m * 0.1, MaterialFunctionAssignment.Structure, new ElementId(m))).ToList()));
            });
            var layer = FramingPartUtils.GetPartLayer(new FramingHost(part, wall, new FrameVectors(XYZ.BasisX, XYZ.BasisZ)));
            Assert.Equal((1, 0.2), (layer.Index, layer.Width));

            Assert.Null(FramingPartUtils.GetPartLayer(new FramingHost(part, wall, new FrameVectors(XYZ.BasisX, XYZ.BasisZ)), doc.AddElement(new Part())));
            Assert.Null(FramingPartUtils.GetPartLayer(new FramingHost(part, wall, null)));
            Assert.Throws<InvalidCastException>(() => FramingPartUtils.GetPartLayer(new FramingHost(wall, wall, new FrameVectors(XYZ.BasisX, XYZ.BasisZ))));
        }

        [Fact]
        public void AnEndLengthenedByOtherElementsEndsOnItsPlaneAndKeepsItsSettings()
        {
            var end = EndLengthen.CreateOrSetToPoint(null, new XYZ(1, 0, 0), XYZ.BasisZ, 2);
            Assert.Equal((EndLengthenType.ExternallyLengthenedByOtherElements, 2.0), (end.LengthenType, end.Plane.Origin.Z));
            end.SetSetting("offset", 0.5);
            end.SetSetting("offset", 0.75);
            Assert.Contains(">0.75<", end.Settings.Settings.Single(s => s.Key == "offset").Value);
        }

        [Fact]
        public void ConfigurationFoldersFollowTheProductAndTheChosenLocation()
        {
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var chosen = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                Assert.Equal(Path.Combine(appData, "JalvoFen", "Common Settings"), ConfigurationRepositoryPathUtils.GetPathToCommonToolFolderNotChanging());
                Assert.Equal(Path.Combine(appData, "JalvoFen", "Common Settings", "Shop Drawing Configurations", "Dimensioning Configurations", "Framing"),
                    ConfigurationRepositoryPathUtils.GetPathToFrameDimensioningConfigurationsMainFolder());
                FramingConfigurationPathConfigUtils.SetPath(FramingConfigurationPathConfigUtils.GetPathSettingsOld(), chosen);
                Assert.Equal(Path.Combine(chosen, "Framing Configurations", "Framing"), ConfigurationRepositoryPathUtils.GetPathToFramingConfigurations());

                Assert.False(ConfigurationRepositoryPathUtils.CreateDefaultConfigurationFilesLocationUserSettingsPathXml(chosen));
                new ConfigurePathsViewModel(new RepositorySettingsProvider(chosen), chosen).Save();
                Assert.True(ConfigurationRepositoryPathUtils.CreateDefaultConfigurationFilesLocationUserSettingsPathXml(chosen));
                Assert.Equal(chosen, ConfigurePathsController.Create().SetDirectoryPath(chosen).GetActiveLocation());

                ConfigAppDomain.SetValue("ApplicationData_Product", "WoodFramingCLT");
                ConfigAppDomain.SetValue("ApplicationData_SubProductE18CLT", "CLT");
                ConfigAppDomain.SetValue("PelreLiaRevitBidExtentionsE18.SpecialFolderForUserSpecificFiles.Window", Path.Combine(chosen, "Tool Settings"));
                Assert.Equal(Path.Combine(chosen, "Tool Settings", "CLT"), ConfigurationRepositoryPathUtils.GetPathToCommonToolFolder());
                GLOBAL_PARAMETERS.IsTruss = true;
                Assert.Equal(Path.Combine(appData, "JalvoFen", "CLT"), ConfigurationRepositoryPathUtils.GetFramingToolsMainToolFolder());
            }
            finally
            {
                GLOBAL_PARAMETERS.IsTruss = false;
                foreach (var key in new[] { "ApplicationData_Product", "ApplicationData_SubProductE18CLT", "PelreLiaRevitBidExtentionsE18.SpecialFolderForUserSpecificFiles.Window", "PelreLiaRevitBidExtentionsE18.FramingToolsFolder" })
                    ConfigAppDomain.SetValue(key, null);
            }
        }

        [Fact]
        public void TheNoneConfigurationIsNamedByItsDescription()
        {
            var none = Ac.Revit.Framing4D.UI.ViewModels.FrameConfigurationBase.GetNone();
            Assert.Equal(("<None>", "-1", Autodesk.Revit.DB.Structure.StructuralMaterialType.Undefined), (none.DisplayName, none.Guid, none.StrMaterialType));
        }
    }
}
