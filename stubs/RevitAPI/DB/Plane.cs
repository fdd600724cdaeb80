// Stand-in for Revit's Autodesk.Revit.DB.Plane: a plane through an origin with a unit normal.
namespace Autodesk.Revit.DB
{
    public class Plane : GeometryObject
    {
        private Plane(XYZ normal, XYZ origin) { Normal = normal.Normalize(); Origin = origin; }

        public XYZ Normal { get; }
        public XYZ Origin { get; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            if (normal.IsZeroLength()) throw new Exceptions.ArgumentException("The normal must not be zero.");
            return new Plane(normal, origin);
        }
    }
}
