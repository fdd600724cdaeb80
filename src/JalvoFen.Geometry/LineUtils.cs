using Autodesk.Revit.DB;

namespace JalvoFen.Geometry
{
    public static class LineUtils
    {
        /// <summary>
        /// True when both lines run from the same start to the same end. The direction counts, as it
        /// does in the hash of <see cref="LineComparer"/>.
        /// </summary>
        public static bool AreLinesEqual(Line first, Line second)
        {
            return CurveUtils.GetEndPoint(first, 0).IsAlmostEqualTo(CurveUtils.GetEndPoint(second, 0))
                && CurveUtils.GetEndPoint(first, 1).IsAlmostEqualTo(CurveUtils.GetEndPoint(second, 1));
        }
    }
}
