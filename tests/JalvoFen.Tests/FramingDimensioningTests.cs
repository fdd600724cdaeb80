using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using JalvoFen.Common.Filtering;
using Autodesk.Revit.UI;
using JalvoFen.ElementExtentions;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model;
using JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories;
using JalvoFen.Revit.FramingExtensions4D;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViewModels;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using Xunit;

namespace JalvoFen.Tests
{
    public class FramingDimensioningTests
    {
        [Fact]
        public void AnElementIsDimensionedEndToEndWithTheRulesTypeInTheGivenOrActiveView()
        {
            var doc = new Document();
            var plan = doc.ActiveView = doc.AddElement(new View());
            var section = doc.AddElement(new View());
            var type = doc.AddElement(new DimensionType());
            var beam = doc.AddElement(new FamilyInstance { Location = new LocationCurve(Line.CreateBound(new XYZ(1, 1, 0), new XYZ(1, 5, 0))) });
            var rule = new ElementMeasureRule { DimensionType = type };
            var container = new DocumentContainer(new UIDocument(doc));

            using (var t = new Transaction(doc, "Dimension"))
            {
                t.Start();
                var inSection = new SingleElementMeasurerGeneric(container, rule, new DimensionTypesRepository(doc), section).Measure(beam).Single();
                var inActive = new SingleElementMeasurerGeneric(container, rule, new DimensionTypesRepository(doc), null).Measure(beam).Single();
                Assert.Null(new SingleElementMeasurerGeneric(container, rule, new DimensionTypesRepository(doc), section).Measure(null));
                t.Commit();

                Assert.Equal((section, plan), (inSection.View, inActive.View));
                Assert.Equal((4.0, type), (inSection.Value, inSection.DimensionType));
            }
        }

        [Fact]
        public void LinesGroupByParallelDirectionWhateverTheirPlaceOrSense()
        {
            var lines = new[]
            {
                Line.CreateBound(new XYZ(0, 0, 0), new XYZ(2, 0, 0)),
                Line.CreateBound(new XYZ(5, 3, 0), new XYZ(1, 3, 0)),
                Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 0.5, 0)),
                Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 1, 0)),
                Line.CreateBound(new XYZ(3, 3, 1), new XYZ(1, 1, 1)),
            };
            var groups = lines.GroupBy(l => l, new ParallelLinesDirectionEqualityComparer()).Select(g => g.Count()).ToList();
            Assert.Equal(new[] { 2, 1, 2 }, groups);
        }

        [Fact]
        public void AMeasurementMovesItsLineAndIsSlopedOnlyInTheSlopedCategory()
        {
            var measurement = new MeasurementBase { MeasureLine = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 3, 0)) };
            measurement.MoveTo(new XYZ(2, 1, 0));

            Assert.True(measurement.MeasureLine.GetEndPoint(1).IsAlmostEqualTo(new XYZ(2, 4, 0)));
            Assert.False(measurement.IsSlopedStrFraming());
            measurement.MeasurementCategoryType = MeasurementCategory.Sloped;
            Assert.True(measurement.IsSlopedStrFraming());
        }
    
        private static FamilyInstance Beam(Document doc, string mark, BuiltInCategory category, double x)
        {
            var beam = doc.AddElement(new FamilyInstance
            {
                Location = new LocationCurve(Line.CreateBound(new XYZ(x, 0, 0), new XYZ(x, 3, 0))),
                Category = doc.Settings.Categories.get_Item(category),
            });
            beam.AddParameter(new Parameter("Mark", StorageType.String, mark));
            return beam;
        }

        [Fact]
        public void ThePanelDimensionsTheSelectedElementsThatPassEachRulesHostFilter()
        {
            var doc = new Document();
            doc.ActiveView = doc.AddElement(new View());
            var (first, linear) = (doc.AddElement(new DimensionType { Name = "Other" }), doc.AddElement(new DimensionType { Name = "Linear" }));
            var (b1, b2) = (Beam(doc, "B1", BuiltInCategory.OST_StructuralFraming, 0), Beam(doc, "B2", BuiltInCategory.OST_StructuralFraming, 2));
            var repository = new DimensionConfigurationRepository(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            var rule = new ElementMeasureRule { Name = "B1 only", DimensionTypeName = "Linear", CommonDetails = { HostFilter = { Rules = { new FilterRuleModel { FilterName = "Mark", Value = "b1" } } } } };
            repository.Save("Beams", new DimensionConfiguration { Rules = { rule, new ElementMeasureRule { DimensionTypeName = "Gone" } } });
            var uiDoc = new UIDocument(doc);
            uiDoc.Selection.SetElementIds(new[] { b1.Id, b2.Id });

            var panel = new AsyncMainViewModel(uiDoc, repository, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Panel Settings.xml"));
            Assert.Equal("Beams", panel.SelectedConfiguration);
            var dimensions = panel.DimensionSelection();
            Assert.Equal(new[] { (b1.Id, linear), (b1.Id, first), (b2.Id, first) },
                dimensions.Select(d => (d.References.get_Item(0).ElementId, d.DimensionType)));
        }

        [Fact]
        public void ANewNameMustDifferFromTheOldAndTheKeptOnesAndSuitAFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            new DimensionConfigurationRepository(folder).Save("Walls", new DimensionConfiguration());
            var selection = new ConfigurationSelectionMainViewModel(new DimensionConfigurationRepository(folder), null);
            var request = selection.CreateNewNameRequest();
            var changes = 0;
            request.OkCommand.CanExecuteChanged += (s, e) => changes++;
            var closed = new List<bool>();
            request.Close += closed.Add;

            Assert.Equal(new[] { false, false, false, false, true }, new[] { "", "Walls", "a/b", "  ", "Floors" }.Select(v =>
            {
                request.Value = v;
                return request.OkCommand.CanExecute(null);
            }));
            request.OkCommand.Execute(null);
            Assert.Equal((5, true), (changes, closed.Single()));
            Assert.False(selection.OkCommand.CanExecute(null));
            selection.AddConfiguration(request.Value);
            Assert.Equal(new[] { "Floors", "Walls" }, new DimensionConfigurationRepository(folder).GetNames());
            Assert.True(selection.OkCommand.CanExecute(null));
        }

        [Fact]
        public void TheRuleWindowGivesTheSelectedRuleItsCategoryAndHostFilterAndThePanelFiltersByThem()
        {
            var doc = new Document();
            doc.ActiveView = doc.AddElement(new View());
            doc.AddElement(new DimensionType { Name = "Linear" });
            var (b1, b2) = (Beam(doc, "B1", BuiltInCategory.OST_StructuralFraming, 0), Beam(doc, "B2", BuiltInCategory.OST_StructuralFraming, 2));
            doc.AddElement(new Element { Category = doc.Settings.Categories.get_Item(BuiltInCategory.OST_Doors) }).AddParameter(new Parameter("Width", StorageType.Double, 0.9));
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var repository = new DimensionConfigurationRepository(Path.Combine(folder, "Framing"));
            repository.Save("Beams", new DimensionConfiguration { Rules = { new ElementMeasureRule { Name = "All" }, new ElementMeasureRule { Name = "Not B1" } } });

            var window = new DimensionConfigurationMainViewModel(repository, "Beams", doc);
            // The category box is bound through Filtering: the window takes another box only when Filtering announces it.
            var box = window.Filtering.FilterParametersCategoryComboboxVm;
            window.Filtering.PropertyChanged += (s, e) => box = e.PropertyName == nameof(FilteringViewModel.FilterParametersCategoryComboboxVm) ? window.Filtering.FilterParametersCategoryComboboxVm : box;
            window.Load();
            window.SelectedRule = window.Rules[1];
            var announced = new List<string>();
            window.CommonMeasureDetails.PropertyChanged += (s, e) => announced.Add(e.PropertyName);
            box.CurrentItem = BuiltInCategory.OST_Doors;
            Assert.Equal((BuiltInCategory.INVALID, BuiltInCategory.OST_Doors), (window.Rules[0].ParametersCategory, window.Rules[1].ParametersCategory));
            Assert.Equal(new[] { "Width" }, window.CommonMeasureDetails.Filters.Single().AvailableFilters.Select(f => f.Name));
            box.CurrentItem = BuiltInCategory.OST_Windows;
            Assert.Contains("Filters", announced);

            // No windows: the filters of all elements. The rows' boxes set the filter, criteria and value.
            var filters = window.CommonMeasureDetails.Filters.Single();
            Assert.Equal(new[] { "Mark", "Width" }, filters.AvailableFilters.Select(f => f.Name));
            filters.AddRuleCommand.Execute(null);
            filters.AddRuleCommand.Execute(null);
            var row = filters.Model.Rules[0];
            Assert.Equal("Mark", row.FilterName);
            (row.Criteria, row.Value) = (FilterCriteria.NotEqual, "b1");
            filters.RemoveRuleCommand.Execute(filters.Model.Rules[1]);
            window.Save();

            var reopened = new DimensionConfigurationMainViewModel(repository, "Beams", doc);
            reopened.Load();
            reopened.SelectedRule = reopened.Rules[1];
            Assert.Equal(BuiltInCategory.OST_Windows, reopened.Filtering.FilterParametersCategoryComboboxVm.CurrentItem);
            Assert.Equal(("Mark", FilterCriteria.NotEqual, "b1"), reopened.CommonMeasureDetails.Filters.Single().Model.Rules.Select(r => (r.FilterName, r.Criteria, r.Value)).Single());

            var uiDoc = new UIDocument(doc);
            uiDoc.Selection.SetElementIds(new[] { b1.Id, b2.Id });
            var dimensions = new AsyncMainViewModel(uiDoc, repository, Path.Combine(folder, "Panel Settings.xml")).DimensionSelection();
            Assert.Equal(new[] { b1.Id, b2.Id, b2.Id }, dimensions.Select(d => d.References.get_Item(0).ElementId));
        }

        private static FamilyInstance Framing(Document doc, XYZ facing, XYZ start, XYZ end) =>
            doc.AddElement(new FamilyInstance { FacingOrientation = facing, Location = new LocationCurve(Line.CreateBound(start, end)) });

        [Fact]
        public void ThePanelKeepsItsSettingsAndDimensionsThePlacesTheyLetThroughJoiningWhereAsked()
        {
            var doc = new Document();
            doc.ActiveView = doc.AddElement(new View { ViewDirection = new XYZ(0, -1, 0) });
            doc.AddElement(new DimensionType { Name = "Linear" });
            var (toViewer, away, across) = (new XYZ(0, -1, 0), new XYZ(0, 1, 0), new XYZ(1, 0, 0));
            var front1 = Framing(doc, toViewer, new XYZ(0, 0, 0), new XYZ(2, 0, 0));
            var front2 = Framing(doc, toViewer, new XYZ(2, 0, 0), new XYZ(5, 0, 0));
            var back = Framing(doc, away, new XYZ(0, 4, 0), new XYZ(3, 4, 0));
            var side = Framing(doc, across, new XYZ(6, 0, 0), new XYZ(6, 0, 3));
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var repository = new DimensionConfigurationRepository(Path.Combine(folder, "Framing"));
            repository.Save("Walls", new DimensionConfiguration { Rules = { new ElementMeasureRule { DimensionTypeName = "Linear" } } });
            var uiDoc = new UIDocument(doc);
            uiDoc.Selection.SetElementIds(new[] { front1.Id, front2.Id, back.Id, side.Id });
            var settingsPath = Path.Combine(folder, "Panel Settings.xml");
            var panel = new AsyncMainViewModel(uiDoc, repository, settingsPath);

            IEnumerable<(ElementId, int)> Dimensioned(AsyncMainViewModel p) => p.DimensionSelection().Select(d => (d.References.get_Item(0).ElementId, d.References.Size));
            Assert.Equal(new[] { (front1.Id, 2), (front2.Id, 2), (side.Id, 2) }, Dimensioned(panel));

            panel.Visibility.IncludePrecastConcreateToConreate = true;
            var settings = new ConfigurationSettingsMainViewModel(panel.Visibility, panel.Sides);
            settings.Visibility.Back = true;
            settings.Sides.Single(s => s.Position == DimensionElementsInViewPosition.Sides).CreateDimensions = false;
            settings.Sides.Single(s => s.Position == DimensionElementsInViewPosition.Front).JoinDimensionsBetweenPositions = true;
            settings.OkCommand.Execute(null);
            panel.ApplySettings(settings);

            var reopened = new AsyncMainViewModel(uiDoc, repository, settingsPath);
            Assert.Equal((true, true, true), (reopened.Visibility.Back, reopened.Visibility.IncludePrecastConcreateToConreate, reopened.Sides.Single(s => s.Position == DimensionElementsInViewPosition.Front).JoinDimensionsBetweenPositions));
            Assert.Equal(new[] { (back.Id, 2), (front1.Id, 3) }, Dimensioned(reopened));
        }

        [Fact]
        public void ARulesPointFilterKeepsOnlyFaceBasedOrOnlyHostedInstances()
        {
            var doc = new Document();
            doc.ActiveView = doc.AddElement(new View());
            doc.AddElement(new DimensionType());
            var wall = doc.AddElement(new Wall());
            var onFace = Beam(doc, "F", BuiltInCategory.OST_StructuralFraming, 0);
            (onFace.Host, onFace.HostFace) = (wall, new Reference(wall));
            var inHost = Beam(doc, "H", BuiltInCategory.OST_StructuralFraming, 2);
            inHost.Host = wall;
            var free = Beam(doc, "N", BuiltInCategory.OST_StructuralFraming, 4);
            var repository = new DimensionConfigurationRepository(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            repository.Save("Hosts", new DimensionConfiguration { Rules = new[] { PointFaceOrHostBasedFilter.OnlyFaceBased, PointFaceOrHostBasedFilter.OnlyHosted, PointFaceOrHostBasedFilter.All }
                .Select(f => new ElementMeasureRule { FilterElements = { FaceOrHostBasedFilter = f } }).ToList() });
            var uiDoc = new UIDocument(doc);
            uiDoc.Selection.SetElementIds(new[] { onFace.Id, inHost.Id, free.Id });

            var dimensions = new AsyncMainViewModel(uiDoc, repository, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Panel Settings.xml")).DimensionSelection();
            Assert.Equal(new[] { onFace.Id, inHost.Id, onFace.Id, inHost.Id, free.Id }, dimensions.Select(d => d.References.get_Item(0).ElementId));
        }
    }
}
