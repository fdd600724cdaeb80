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

            var panel = new AsyncMainViewModel(uiDoc, repository);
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
        public void ChangingTheCategoryRebuildsTheHostFilterFromItsParameters()
        {
            var doc = new Document();
            Beam(doc, "B1", BuiltInCategory.OST_StructuralFraming, 0);
            doc.AddElement(new Element { Category = doc.Settings.Categories.get_Item(BuiltInCategory.OST_Doors) }).AddParameter(new Parameter("Width", StorageType.Double, 0.9));
            var rule = new ElementMeasureRule();
            var details = new CommonMeasureDetailsWrapper(rule.CommonDetails);
            var shown = new List<string>();
            details.PropertyChanged += (s, e) => shown.Add(e.PropertyName);
            var filtering = new FilteringViewModel();
            filtering.ChangeFilteringConfig(new ParameterFiltersRepository(doc), rule, details);

            filtering.FilterParametersCategoryComboboxVm.CurrentItem = BuiltInCategory.OST_Doors;
            Assert.Equal(new[] { "Width" }, details.FilterSetVm.AvailableFilters.Select(f => f.Name));
            Assert.Same(rule.CommonDetails.HostFilter, details.FilterSetVm.Model);
            filtering.FilterParametersCategoryComboboxVm.CurrentItem = BuiltInCategory.OST_Windows;
            Assert.Equal(new[] { "Mark", "Width" }, details.Filters.Single().AvailableFilters.Select(f => f.Name));
            Assert.Equal(new[] { "HostFilter", "HostFilter" }, shown);
        }
    }
}
