// Stand-in for Revit's rooms: a spatial element bounded by the faces of the walls on its level, reaching up
// to its upper limit.
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : SpatialElement
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Rooms;

        public Level UpperLimit { get => Limits.UpperLimit; set => SetLimits(value, Limits.LimitOffset, Limits.BaseOffset); }
        public double LimitOffset { get => Limits.LimitOffset; set => SetLimits(Limits.UpperLimit, value, Limits.BaseOffset); }
        public double BaseOffset { get => Limits.BaseOffset; set => SetLimits(Limits.UpperLimit, Limits.LimitOffset, value); }

        internal override IEnumerable<(XYZ, XYZ, ElementId)> BoundingLines() => WallFaces();
    }

    public class RoomFilter : ElementFilter
    {
        public override bool PassesFilter(Element element) => element is Room;
    }
}
