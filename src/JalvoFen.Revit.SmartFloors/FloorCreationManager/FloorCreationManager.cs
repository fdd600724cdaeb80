using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using JalvoFen.Revit.RAS.Classes.Area;
using JalvoFen.Revit.SmartFloors.Common;
using JalvoFen.Revit.SmartFloors.Persistance;

namespace JalvoFen.Revit.SmartFloors.FloorCreationManager
{
    /// <summary>
    /// Floors from room boundaries, in the open transaction. Each boundary line along a wall moves out of
    /// the room by the rules of the preset (lengths in internal units): to the wall's centreline when asked,
    /// and by the wall offset, for exterior and interior walls each by their own rules; the floor reaches
    /// under the wall's doors to its centreline when openings are included. The floor gets the floor type, the
    /// floor offset of the rules, and the rules it was made by.
    /// </summary>
    public class FloorCreationManager
    {
        public UIApplication uiApp;
        public FloorType InsertionFloorType;

        public void CreateFloors(List<Room> rooms, RuleParameterSet rules, ref ElementSet createdFloors,
            ref List<Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>> notInserted)
        {
            var document = uiApp.ActiveUIDocument.Document;
            foreach (var room in rooms.Where(r => r != null))
            {
                var outline = room.Level == null ? null : GetOutline(room, rules);
                var error = room.Level == null ? FloorInsertionConfiguration.FloorInsertionError.LevelNotFound
                    : room.GetBoundarySegments(new SpatialElementBoundaryOptions()).SelectMany(loop => loop).Any(s => document.GetElement(s.ElementId) is ModelCurve)
                        ? FloorInsertionConfiguration.FloorInsertionError.RoomWithSepeatationLine
                        : FloorInsertionConfiguration.FloorInsertionError.FloorProfileNotClosed;
                if (outline == null || error == FloorInsertionConfiguration.FloorInsertionError.RoomWithSepeatationLine)
                {
                    notInserted.Add(new Tuple<Element, FloorInsertionConfiguration.FloorInsertionError>(room, error));
                    continue;
                }
                var loop = new CurveLoop();
                for (var i = 0; i < outline.Count; i++)
                {
                    loop.Append(Line.CreateBound(outline[i], outline[(i + 1) % outline.Count]));
                }
                var floor = Floor.Create(document, new List<CurveLoop> { loop }, InsertionFloorType.Id, room.LevelId);
                floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM)?.Set(rules.GetValueDouble(FloorInsertionConfiguration.FloorOffsetParameter));
                var data = new SmartFloorsInsertionData { RoomId = room.Id.Value, ParameterSet = rules };
                outline.ForEach(data.Outline.Add);
                data.SetToElement(floor);
                createdFloors.Insert(floor);
            }
        }

        /// <summary>The floor outline that the rules give for the room; null when the room has no single closed boundary.</summary>
        public static List<XYZ> GetOutline(Room room, RuleParameterSet rules)
        {
            var loops = room.GetBoundarySegments(new SpatialElementBoundaryOptions());
            if (loops.Count != 1 || loops[0].Count < 3)
            {
                return null;
            }
            var segments = loops[0];
            var starts = segments.Select(s => s.GetCurve().GetEndPoint(0)).ToList();
            var turn = Enumerable.Range(0, starts.Count).Sum(i => starts[i].X * starts[(i + 1) % starts.Count].Y - starts[(i + 1) % starts.Count].X * starts[i].Y) > 0 ? 1 : -1;
            var edges = segments.Select(segment =>
            {
                var line = (Line)segment.GetCurve();
                var wall = room.Document.GetElement(segment.ElementId) as Wall;
                var exterior = wall?.WallType?.Function == WallFunction.Exterior;
                var centerline = bool.TryParse(rules.GetValueString(exterior ? FloorInsertionConfiguration.ExteriorWallCenterlineParameter
                    : FloorInsertionConfiguration.InteriorWallCenterlineParameter), out var c) && c;
                var shift = wall == null ? 0 : (centerline ? wall.Width / 2 : 0) + rules.GetValueDouble(exterior
                    ? FloorInsertionConfiguration.FloorBoundaryExteriorWallOffsetParameter : FloorInsertionConfiguration.FloorBoundaryInteriorWallOffsetParameter);
                var outward = new XYZ(line.Direction.Y, -line.Direction.X, 0) * turn;
                return (start: line.GetEndPoint(0) + outward * shift, direction: line.Direction, outward, shift, wall);
            }).ToList();

            var corners = edges.Select((edge, i) => Intersection(edges[(i + edges.Count - 1) % edges.Count], edge)).ToList();
            var openings = bool.TryParse(rules.GetValueString(FloorInsertionConfiguration.IncludeOpeningsParameter), out var o) && o;
            var outline = new List<XYZ>();
            for (var i = 0; i < edges.Count; i++)
            {
                var edge = edges[i];
                var length = (corners[(i + 1) % corners.Count] - corners[i]).DotProduct(edge.direction);
                outline.Add(corners[i]);
                if (!openings || edge.wall == null || edge.wall.Width / 2 - edge.shift < 1e-6)
                {
                    continue;
                }
                var doors = new FilteredElementCollector(room.Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                    .Where(door => door.Host?.Id == edge.wall.Id && door.Category?.BuiltInCategory == BuiltInCategory.OST_Doors && door.Location is LocationPoint)
                    .Select(door => (at: (((LocationPoint)door.Location).Point - corners[i]).DotProduct(edge.direction), width: door.Symbol?.LookupParameter("Width")?.AsDouble() ?? 0))
                    .Where(door => door.width > 0 && door.at - door.width / 2 > 0 && door.at + door.width / 2 < length)
                    .OrderBy(door => door.at);
                foreach (var (at, width) in doors)
                {
                    var depth = edge.outward * (edge.wall.Width / 2 - edge.shift);
                    var from = corners[i] + edge.direction * (at - width / 2);
                    var to = corners[i] + edge.direction * (at + width / 2);
                    outline.AddRange(new[] { from, from + depth, to + depth, to });
                }
            }
            return outline;
        }

        /// <summary>Where the two moved boundary lines meet, in plan; the second's start where they run parallel.</summary>
        private static XYZ Intersection((XYZ start, XYZ direction, XYZ outward, double shift, Wall wall) first, (XYZ start, XYZ direction, XYZ outward, double shift, Wall wall) second)
        {
            var cross = first.direction.X * second.direction.Y - first.direction.Y * second.direction.X;
            if (Math.Abs(cross) < 1e-9)
            {
                return second.start;
            }
            var offset = second.start - first.start;
            var t = (offset.X * second.direction.Y - offset.Y * second.direction.X) / cross;
            return first.start + first.direction * t;
        }
    }
}
