/*
 * Lets Revit lines act as keys in hash-based collections, with equality decided by LineUtils and
 * the hash built from the text of both endpoints.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace JalvoFen.Geometry
{
    public class LineComparer : IEqualityComparer<Line>
    {
        public bool Equals(Line x, Line y)
        {
            return LineUtils.AreLinesEqual(x, y);
        }
        public int GetHashCode(Line obj)
        {
            try
            {
                return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
            }
            catch
            {

            }
            // Falls back to the object's own hash when reading or formatting either endpoint
            // throws.
            return obj.GetHashCode();
        }

    }
}
