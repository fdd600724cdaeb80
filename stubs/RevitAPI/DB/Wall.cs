// Stand-in for Revit's Autodesk.Revit.DB.Wall: a wall of a type along its location line.
namespace Autodesk.Revit.DB
{
    public class Wall : Element
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Walls;
        public WallType WallType => Document?.GetElement(GetTypeId()) as WallType;
    }
}
