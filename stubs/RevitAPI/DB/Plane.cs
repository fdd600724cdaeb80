// Stand-in for Revit's Autodesk.Revit.DB.Plane: a plane through an origin, made from a non-zero normal.
namespace Autodesk.Revit.DB
{
    public class Plane : GeometryObject
    {
        private Plane(XYZ origin) { Origin = origin; }

        public XYZ Origin { get; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            if (normal.IsZeroLength()) throw new Exceptions.ArgumentException("The normal must not be zero.");
            return new Plane(origin);
        }
    }
}
