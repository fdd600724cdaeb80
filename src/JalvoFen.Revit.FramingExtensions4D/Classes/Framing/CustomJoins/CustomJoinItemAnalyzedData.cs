/*
 * Holds start, mid and end points for an analyzed custom join item, returning them in order or
 * testing a point against each.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Connection.CustomJoinItem;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using static JalvoFen.Geometry.PointUtils;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.CustomJoins
{
    public class CustomJoinItemAnalyzedData : CustomJoinItemAnalyzed
    {
        public XYZ StartPoint { get; set; }


        public XYZ EndPoint { get; set; }

        public XYZ MidPoint { get; set; }

        /// <summary>
        /// Builds a new list in start, mid, end order; unset points appear as null.
        /// </summary>
        internal IEnumerable<XYZ> GetPoints()
        {
            return new List<XYZ>()
            {
                StartPoint, MidPoint, EndPoint,
            };
        }

        /// <summary>
        /// Matching uses IsTwoPointsEqual, stopping at the first hit.
        /// </summary>
        public bool ContainsPoint(XYZ point)
        {
            return IsTwoPointsEqual(StartPoint, point)
                   || IsTwoPointsEqual(MidPoint, point)
                   || IsTwoPointsEqual(EndPoint, point);
        }
    }
}
