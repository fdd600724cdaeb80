using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class FloorUtils
    {
        /// <summary>All floor types of the document, foundation slabs among them.</summary>
        public static List<FloorType> FloorTypes(Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(FloorType)).Cast<FloorType>().ToList();
        }

        /// <summary>A small square floor of the first floor type on the lowest level; needs an open transaction.</summary>
        public static Floor CreateDummyFloor(Document doc)
        {
            var type = FloorTypes(doc).First();
            var level = new FilteredElementCollector(doc).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).First();
            var corners = new[] { new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0) };
            var loop = new CurveLoop();
            for (var i = 0; i < corners.Length; i++)
            {
                loop.Append(Line.CreateBound(corners[i], corners[(i + 1) % corners.Length]));
            }
            return Floor.Create(doc, new List<CurveLoop> { loop }, type.Id, level.Id);
        }

        /// <summary>The floor types of the document by their names.</summary>
        public static Dictionary<string, FloorType> GetFloorTypesDictionary(Document doc)
        {
            return FloorTypes(doc).GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
        }
    }
}
