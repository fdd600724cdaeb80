using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.ElementExtentions;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories;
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
    }
}
