using Autodesk.Revit.DB;

namespace JalvoFen.Revit.UnitUtilities
{
    public static class MyUnit
    {
        /// <summary>An internal length in the document's display unit, rounded to two decimals.</summary>
        public static double CovertFromApiWithRoundingLengthOnly(double value, Document doc)
        {
            return value.Document_Length_DUT_FromApi(doc, 2);
        }
    }
}
