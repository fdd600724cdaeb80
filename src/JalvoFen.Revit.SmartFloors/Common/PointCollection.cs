using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>The outline points of one floor, in order; kept as x, y, z triples so that it goes into XML.</summary>
    public class PointCollection
    {
        public List<double> coordinates = new List<double>();

        public void Add(XYZ point)
        {
            coordinates.AddRange(new[] { point.X, point.Y, point.Z });
        }

        public List<XYZ> GetPoints()
        {
            var points = new List<XYZ>();
            for (var i = 0; i + 2 < coordinates.Count; i += 3)
            {
                points.Add(new XYZ(coordinates[i], coordinates[i + 1], coordinates[i + 2]));
            }
            return points;
        }
    }
}
