// Stand-in for Revit's spatial elements (rooms, spaces, areas) and the views and phases they live in.
// A placed spatial element is bounded by the convex region around its location point that the
// nearest bounding lines enclose: wall faces for rooms and spaces, area boundary lines of its view
// for areas. An element whose point nothing encloses has no boundary and no area, as in Revit. Rooms
// and spaces reach from their level and base offset up to their upper limit (their own level when
// none) and limit offset; their Area and Volume parameters are computed from the boundary and height.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract class SpatialElement : Element
    {
        protected SpatialElement()
        {
            AddParameter(new Parameter(new InternalDefinition("Area", BuiltInParameter.ROOM_AREA), StorageType.Double, () => Area));
            if (!(this is Autodesk.Revit.DB.Area))
                AddParameter(new Parameter(new InternalDefinition("Volume", BuiltInParameter.ROOM_VOLUME), StorageType.Double, () => Area * Height));
        }

        public Level Level => Document?.GetElement(LevelId) as Level;

        public string Number
        {
            get => get_Parameter(BuiltInParameter.ROOM_NUMBER)?.AsString() ?? "";
            set => get_Parameter(BuiltInParameter.ROOM_NUMBER)?.Set(value);
        }

        /// <summary>The name is the Name parameter where the element has one.</summary>
        public override string Name
        {
            get => get_Parameter(BuiltInParameter.ROOM_NAME)?.AsString() ?? base.Name;
            set { if (get_Parameter(BuiltInParameter.ROOM_NAME) is Parameter p) p.Set(value); else base.Name = value; }
        }

        public double Area => Planar.Area(Boundary());

        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options)
        {
            var boundary = Boundary();
            var loops = new List<IList<BoundarySegment>>();
            if (boundary.Count > 0)
                loops.Add(boundary.Select(e => new BoundarySegment(Line.CreateBound(e.Start, e.End), e.By)).ToList<BoundarySegment>());
            return loops;
        }

        public override BoundingBoxXYZ get_BoundingBox(View view)
        {
            var boundary = Boundary();
            if (boundary.Count == 0) return null;
            var box = BoundingBoxXYZ.Around(boundary.Select(e => e.Start));
            box.Max = new XYZ(box.Max.X, box.Max.Y, box.Min.Z + Height);
            return box;
        }

        private ElementId _upperLimitId = ElementId.InvalidElementId;
        private double _limitOffset = 8.0, _baseOffset;

        /// <summary>Stand-in only: the upper limit and offsets that rooms and spaces give; by default, and for areas, 8 ft above the level.</summary>
        internal (Level UpperLimit, double LimitOffset, double BaseOffset) Limits => (Document?.GetElement(_upperLimitId) as Level, _limitOffset, _baseOffset);

        internal void SetLimits(Level upperLimit, double limitOffset, double baseOffset)
        {
            var old = (_upperLimitId, _limitOffset, _baseOffset);
            Change(() => (_upperLimitId, _limitOffset, _baseOffset) = old);
            (_upperLimitId, _limitOffset, _baseOffset) = (upperLimit?.Id ?? ElementId.InvalidElementId, limitOffset, baseOffset);
        }

        /// <summary>Stand-in only: the height up to which the element reaches above its level and base offset.</summary>
        internal double Height => ((Limits.UpperLimit ?? Level)?.Elevation ?? 0) + _limitOffset - (Level?.Elevation ?? 0) - _baseOffset;

        /// <summary>Stand-in only: the lines that can bound the element, each with the element it belongs to.</summary>
        internal abstract IEnumerable<(XYZ, XYZ, ElementId)> BoundingLines();

        internal List<Planar.Edge> Boundary() =>
            Location is LocationPoint point ? Planar.Cell(point.Point, BoundingLines()) : new List<Planar.Edge>();

        internal bool Encloses(XYZ point) => Planar.Contains(Boundary(), point);

        /// <summary>Wall faces on the element's level, each the face turned towards the element's point.</summary>
        internal IEnumerable<(XYZ, XYZ, ElementId)> WallFaces()
        {
            if (!(Location is LocationPoint location)) yield break;
            foreach (var wall in Document.AllElements.OfType<Wall>().Where(w => w.LevelId == LevelId && w.Location is LocationCurve))
            {
                var curve = ((LocationCurve)wall.Location).Curve;
                XYZ a = curve.GetEndPoint(0), b = curve.GetEndPoint(1);
                var normal = new XYZ(a.Y - b.Y, b.X - a.X, 0).Normalize();
                var side = Math.Sign(normal.DotProduct(location.Point - a));
                var offset = normal * (side * wall.Width / 2);
                yield return (a + offset, b + offset, wall.Id);
            }
        }
    }

    public class BoundarySegment
    {
        private readonly Curve _curve;
        internal BoundarySegment(Curve curve, ElementId elementId) { _curve = curve; ElementId = elementId; }
        public ElementId ElementId { get; }
        public Curve GetCurve() => _curve;
    }

    public class SpatialElementBoundaryOptions { }

    public class Area : SpatialElement
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Areas;

        public AreaScheme AreaScheme => (Document?.GetElement(OwnerViewId) as ViewPlan)?.AreaScheme;

        internal override IEnumerable<(XYZ, XYZ, ElementId)> BoundingLines() =>
            Document.AllElements.OfType<ModelCurve>()
                .Where(c => c.OwnerViewId == OwnerViewId && c.Category?.BuiltInCategory == BuiltInCategory.OST_AreaSchemeLines)
                .Select(c => (c.GeometryCurve.GetEndPoint(0), c.GeometryCurve.GetEndPoint(1), c.Id));
    }

    public class AreaScheme : Element
    {
        public bool IsGrossBuildingArea { get; internal set; }
    }

    public class ViewPlan : View
    {
        public AreaScheme AreaScheme { get; internal set; }
    }

    public class Phase : Element { }

    public class PhaseArray : IEnumerable
    {
        private readonly List<Phase> _phases;
        internal PhaseArray(IEnumerable<Phase> phases) { _phases = phases.ToList(); }
        public Phase get_Item(int index) => index >= 0 && index < _phases.Count ? _phases[index]
            : throw new Exceptions.ArgumentException("The index is out of the array.");
        public IEnumerator GetEnumerator() => _phases.GetEnumerator();
    }

    /// <summary>Stand-in only: plane geometry of the boundaries in plan.</summary>
    internal static class Planar
    {
        internal class Edge
        {
            public XYZ Start, End;
            public ElementId By;
        }

        /// <summary>
        /// The convex region around the point that the lines enclose, each line counting only where
        /// the point's foot on it falls within the segment; empty when the lines leave it open.
        /// </summary>
        internal static List<Edge> Cell(XYZ point, IEnumerable<(XYZ, XYZ, ElementId)> lines)
        {
            const double far = 1e4;
            var polygon = new List<(XYZ P, ElementId By)>
            {
                (new XYZ(point.X - far, point.Y - far, point.Z), null), (new XYZ(point.X + far, point.Y - far, point.Z), null),
                (new XYZ(point.X + far, point.Y + far, point.Z), null), (new XYZ(point.X - far, point.Y + far, point.Z), null),
            };
            foreach (var (a, b, by) in lines)
            {
                double dx = b.X - a.X, dy = b.Y - a.Y, length2 = dx * dx + dy * dy;
                if (length2 < 1e-12) continue;
                var t = ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / length2;
                double Side(XYZ q) => dx * (q.Y - a.Y) - dy * (q.X - a.X);
                var sign = Math.Sign(Side(point));
                if (t < 0 || t > 1 || sign == 0) continue;
                var clipped = new List<(XYZ P, ElementId By)>();
                for (var i = 0; i < polygon.Count; i++)
                {
                    var (p, q) = (polygon[i], polygon[(i + 1) % polygon.Count]);
                    double sp = Side(p.P) * sign, sq = Side(q.P) * sign;
                    if (sp >= -1e-9) clipped.Add(p);
                    if ((sp >= -1e-9) != (sq >= -1e-9))
                        clipped.Add((p.P + (q.P - p.P) * (sp / (sp - sq)), sp >= -1e-9 ? by : p.By));
                }
                polygon = clipped;
            }
            var edges = new List<Edge>();
            if (polygon.Count < 3 || polygon.Any(v => v.By == null)) return edges;
            for (var i = 0; i < polygon.Count; i++)
            {
                var (start, end) = (polygon[i].P, polygon[(i + 1) % polygon.Count].P);
                if (start.DistanceTo(end) > 1e-6) edges.Add(new Edge { Start = start, End = end, By = polygon[i].By });
            }
            return edges;
        }

        internal static double Area(List<Edge> edges) =>
            Math.Abs(edges.Sum(e => e.Start.X * e.End.Y - e.End.X * e.Start.Y)) / 2;

        internal static bool Contains(List<Edge> edges, XYZ point)
        {
            if (edges.Count == 0) return false;
            var sides = edges.Select(e => (e.End.X - e.Start.X) * (point.Y - e.Start.Y) - (e.End.Y - e.Start.Y) * (point.X - e.Start.X)).ToList();
            return sides.All(s => s >= -1e-9) || sides.All(s => s <= 1e-9);
        }
    }
}
