using System.Collections.Generic;
using Autodesk.Revit.DB;
using JalvoFen.Revit.SmartFloors.Common;

namespace JalvoFen.Revit.SmartFloors.Functions
{
    /// <summary>The points of the floors of a calculated layout.</summary>
    public class PointsCollector
    {
        /// <summary>Each floor of the layout, in order along it.</summary>
        public List<TopBottomPoints> GetTopBottomPoints(Document document, FloorInsertionInformation floorInformation, Autodesk.Revit.Creation.Application appCreation)
        {
            var floors = new List<TopBottomPoints>();
            var distance = 0.0;
            foreach (var width in floorInformation.stripWidths)
            {
                var bottom = floorInformation.origin + floorInformation.layoutDirection * (distance + width / 2);
                floors.Add(new TopBottomPoints
                {
                    bottom = bottom,
                    top = bottom + floorInformation.normalVector * floorInformation.spanLength,
                    width = width,
                });
                distance += width;
            }
            return floors;
        }

        /// <summary>The outline of each floor of the layout, in order along it.</summary>
        public List<PointCollection> GetContourPoints(Document document, FloorInsertionInformation floorInformation, Autodesk.Revit.Creation.Application appCreation)
        {
            var contours = new List<PointCollection>();
            foreach (var floor in GetTopBottomPoints(document, floorInformation, appCreation))
            {
                var half = floorInformation.layoutDirection * (floor.width / 2);
                var contour = new PointCollection();
                contour.Add(floor.bottom - half);
                contour.Add(floor.bottom + half);
                contour.Add(floor.top + half);
                contour.Add(floor.top - half);
                contours.Add(contour);
            }
            return contours;
        }
    }
}
