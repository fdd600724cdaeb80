// Stand-in for Revit's Autodesk.Revit.DB.Wall: a wall along its location line, as thick as its type.
namespace Autodesk.Revit.DB
{
    public class Wall : Element
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Walls;
        public WallType WallType => Document?.GetElement(GetTypeId()) as WallType;
        public double Width => WallType?.Width ?? 0;
    }
}
