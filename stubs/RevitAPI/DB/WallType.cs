// Stand-in for Revit's Autodesk.Revit.DB.WallType: a type of wall with its thickness.
namespace Autodesk.Revit.DB
{
    public class WallType : ElementType
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Walls;
        public double Width { get; internal set; }
    }
}
