using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using JalvoFen.Revit.RAS.Classes.Area;
using JalvoFen.Revit.UnitUtilities;

namespace JalvoFen.Revit.RAS.Classes
{
    /// <summary>
    /// Makes an area in the active area plan for each room, bounded by the room's boundary moved out by
    /// the preset's rules: along an exterior wall to its exterior face (EF), centreline (WC) or interior
    /// face (IF); along an interior wall to its centreline when all interior walls count at the
    /// centreline, when it is no thicker than the maximum interior wall thickness, or when it holds an
    /// opening at least the minimum opening width wide (both in document units, 0 for no such rule);
    /// else at its face, where the room ends. The area takes the room's name and number.
    /// </summary>
    public class AreaCreationManager
    {
        public static UIApplication uiApp;

        /// <summary>Adds each area made to createdAreas; in one transaction of its own when asked.</summary>
        public void CreateAreas(List<Room> rooms, RuleParameterSet rules, ElementSet createdAreas, bool ownTransaction)
        {
            var document = uiApp.ActiveUIDocument.Document;
            var view = (ViewPlan)uiApp.ActiveUIDocument.ActiveView;
            using (var transaction = ownTransaction ? new Transaction(document, "Create Areas") : null)
            {
                transaction?.Start();
                var sketchPlane = SketchPlane.Create(document, view.GenLevel.Id);
                foreach (var room in rooms)
                {
                    var boundary = Boundary(document, room, rules);
                    if (boundary.Count < 3) continue;
                    for (var i = 0; i < boundary.Count; i++)
                        document.Create.NewAreaBoundaryLine(sketchPlane, Line.CreateBound(boundary[i], boundary[(i + 1) % boundary.Count]), view);
                    var point = ((LocationPoint)room.Location).Point;
                    var area = document.Create.NewArea(view, new UV(point.X, point.Y));
                    area.Name = room.Name;
                    area.Number = room.Number;
                    createdAreas.Insert(area);
                }
                transaction?.Commit();
            }
        }

        /// <summary>The corners of the area of the room: each boundary segment moved out by its rule, corners where the moved segments meet.</summary>
        private static List<XYZ> Boundary(Document document, Room room, RuleParameterSet rules)
        {
            var loop = room.GetBoundarySegments(new SpatialElementBoundaryOptions()).FirstOrDefault();
            if (loop == null || !(room.Location is LocationPoint location)) return new List<XYZ>();
            var exteriorRule = rules.GetValueString(BuiltInParameter.ELEMHEADER_INSTANCE_PROPERTIES);
            var maximumThickness = Number(rules, BuiltInParameter.WALL_ATTR_WIDTH_PARAM).Document_Length_DUT_ToApi(document);
            var allAtCentreline = bool.TryParse(rules.GetValueString(BuiltInParameter.WALL_KEY_REF_PARAM), out var centreline) && centreline;
            var minimumOpening = Number(rules, BuiltInParameter.CURTAINGRIDCOL_INNER_ANGLE).Document_Length_DUT_ToApi(document);
            var lines = loop.Select(segment =>
            {
                var curve = segment.GetCurve();
                XYZ a = curve.GetEndPoint(0), b = curve.GetEndPoint(1);
                var outward = new XYZ(a.Y - b.Y, b.X - a.X, 0).Normalize();
                if (outward.DotProduct(location.Point - a) > 0) outward = -outward;
                var shift = outward * Offset(document, document.GetElement(segment.ElementId) as Wall, exteriorRule, maximumThickness, allAtCentreline, minimumOpening);
                return (Start: a + shift, Direction: b - a);
            }).ToList();
            return lines.Select((line, i) => Meet(lines[(i + lines.Count - 1) % lines.Count], line)).ToList();
        }

        private static double Offset(Document document, Wall wall, string exteriorRule, double maximumThickness, bool allAtCentreline, double minimumOpening)
        {
            if (wall == null) return 0;
            if (wall.WallType?.Function == WallFunction.Exterior)
                return exteriorRule == "EF" ? wall.Width : exteriorRule == "WC" ? wall.Width / 2 : 0;
            var wideOpening = minimumOpening > 0 && new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Any(opening => opening.Host?.Id == wall.Id && OpeningWidth(opening) >= minimumOpening - 1e-9);
            return allAtCentreline || (maximumThickness > 0 && wall.Width <= maximumThickness + 1e-9) || wideOpening ? wall.Width / 2 : 0;
        }

        private static double OpeningWidth(FamilyInstance opening) =>
            (opening.LookupParameter("Width") ?? opening.Symbol?.LookupParameter("Width"))?.AsDouble() ?? 0;

        private static double Number(RuleParameterSet rules, BuiltInParameter id) =>
            double.TryParse(rules.GetValueString(id), NumberStyles.Float, CultureInfo.CurrentCulture, out var value) ? value : 0;

        /// <summary>Where the second line meets the first; its start when they run parallel.</summary>
        private static XYZ Meet((XYZ Start, XYZ Direction) first, (XYZ Start, XYZ Direction) second)
        {
            var cross = first.Direction.X * second.Direction.Y - first.Direction.Y * second.Direction.X;
            if (Math.Abs(cross) < 1e-9) return second.Start;
            var delta = second.Start - first.Start;
            var t = (delta.X * second.Direction.Y - delta.Y * second.Direction.X) / cross;
            return first.Start + first.Direction * t;
        }
    }
}
