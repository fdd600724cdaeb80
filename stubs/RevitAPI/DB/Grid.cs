// Stand-in for Revit's Autodesk.Revit.DB.Grid: a grid line; the model gives its curve as the location.
namespace Autodesk.Revit.DB
{
    public class Grid : Element
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Grids;
        public Curve Curve => (Location as LocationCurve)?.Curve;
    }
}
