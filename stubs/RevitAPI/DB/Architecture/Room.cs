// Stand-in for Revit's rooms: a spatial element bounded by the faces of the walls on its level.
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : SpatialElement
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Rooms;
        internal override IEnumerable<(XYZ, XYZ, ElementId)> BoundingLines() => WallFaces();
    }

    public class RoomFilter : ElementFilter
    {
        public override bool PassesFilter(Element element) => element is Room;
    }
}
