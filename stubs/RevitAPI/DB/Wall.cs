// Stand-in for Revit's walls: a wall is its location line and the width of its type.
namespace Autodesk.Revit.DB
{
    public enum WallFunction { Interior = 0, Exterior = 1, Foundation = 2, Retaining = 3, Soffit = 4, CoreShaft = 5 }

    public class Wall : Element
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Walls;
        public WallType WallType => Document?.GetElement(GetTypeId()) as WallType;
        public double Width => WallType?.Width ?? 0;
    }
}
