using System;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.UnitUtilities
{
    /// <summary>Lengths between Revit's internal feet and the document's display unit, millimetres.</summary>
    public static class UnitsFromApiConversionExtensionMethods
    {
        public const double MillimetresPerFoot = 304.8;

        public static double Document_Length_DUT_FromApi(this double value, Document doc)
        {
            return value * MillimetresPerFoot;
        }

        /// <summary>The display length rounded to the digits; unrounded for a negative count.</summary>
        public static double Document_Length_DUT_FromApi(this double value, Document doc, int digits)
        {
            var length = Document_Length_DUT_FromApi(value, doc);
            return digits < 0 ? length : Math.Round(length, digits);
        }

        public static double Document_Length_DUT_ToApi(this double value, Document doc)
        {
            return value / MillimetresPerFoot;
        }
    }
}
