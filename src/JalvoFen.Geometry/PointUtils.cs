using Autodesk.Revit.DB;

namespace JalvoFen.Geometry
{
    public static class PointUtils
    {
        private const double Tolerance = 1e-6;

        /// <summary>True when both points are set and lie within Revit's short tolerance of each other.</summary>
        public static bool IsTwoPointsEqual(XYZ first, XYZ second)
        {
            return first != null && second != null && first.IsAlmostEqualTo(second, Tolerance);
        }
    }
}
