// Stand-in for Revit's element locations: a point or a curve.
namespace Autodesk.Revit.DB
{
    public class Location { }

    public class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }
        public XYZ Point { get; }
    }

    public class LocationCurve : Location
    {
        public LocationCurve(Curve curve) { Curve = curve; }
        public Curve Curve { get; }
    }
}
