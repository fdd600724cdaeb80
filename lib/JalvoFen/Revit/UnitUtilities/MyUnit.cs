using Autodesk.Revit.DB;

namespace JalvoFen.Revit.UnitUtilities
{
    /// <summary>Values as the user sees them to Revit's internal units.</summary>
    public static class MyUnit
    {
        /// <summary>A value of the spec in the unit the document shows that spec in.</summary>
        public static double CovertToAPI(double value, Document document, ForgeTypeId specTypeId) =>
            UnitUtils.ConvertToInternalUnits(value, document.GetUnits().GetFormatOptions(specTypeId).GetUnitTypeId());

        public static double CovertToAPI(double value, ForgeTypeId unitTypeId) => UnitUtils.ConvertToInternalUnits(value, unitTypeId);

        /// <summary>An internal length in the document's length unit, rounded to two decimals.</summary>
        public static double CovertFromApiWithRoundingLengthOnly(double value, Document doc) => value.Document_Length_DUT_FromApi(doc, 2);
    }
}
