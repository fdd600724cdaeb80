using System.Collections.Generic;
using Autodesk.Revit.DB;
using JalvoFen.Geometry;
using Xunit;

namespace JalvoFen.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void LineComparerMergesEqualLinesOnlyInTheSameDirection()
        {
            XYZ a = new XYZ(0, 0, 0), b = new XYZ(10, 5, 0);
            var lines = new HashSet<Line>(new LineComparer())
            {
                Line.CreateBound(a, b), Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 5, 0)),
                Line.CreateBound(b, a), Line.CreateBound(a, new XYZ(10, 6, 0)),
            };
            Assert.Equal(3, lines.Count);
        }
    }
}
