using Autodesk.Revit.DB;

namespace JalvoFen.Revit.UnitUtilities
{
    /// <summary>Values in the document's length unit or in fixed metric units to Revit's internal units.</summary>
    public static class UnitsToApiConversionExtensionMethods
    {
        public static double Document_Length_DUT_ToApi(this double value, Document document) =>
            UnitUtils.ConvertToInternalUnits(value, document.GetUnits().GetFormatOptions(SpecTypeId.Length).GetUnitTypeId());

        public static double DUT_MILLIMETERS_ToApi(this double value) => UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);

        public static double DUT_LITERS_PER_SECOND_ToApi(this double value) => UnitUtils.ConvertToInternalUnits(value, UnitTypeId.LitersPerSecond);
    }
}
