using System;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.UnitUtilities
{
    /// <summary>Values in Revit's internal units (feet based) to the document's length unit or to fixed metric units.</summary>
    public static class UnitsFromApiConversionExtensionMethods
    {
        /// <summary>In the document's length unit, rounded to the given decimals unless they are negative.</summary>
        public static double Document_Length_DUT_FromApi(this double valueApi, Document document, int decimals = -1)
        {
            var value = UnitUtils.ConvertFromInternalUnits(valueApi, document.GetUnits().GetFormatOptions(SpecTypeId.Length).GetUnitTypeId());
            return decimals < 0 ? value : Math.Round(value, decimals);
        }

        public static double DUT_LITERS_PER_SECOND_FromApi(this double valueApi) => UnitUtils.ConvertFromInternalUnits(valueApi, UnitTypeId.LitersPerSecond);

        public static double DUT_CUBIC_METERS_FromApi(this double valueApi) => UnitUtils.ConvertFromInternalUnits(valueApi, UnitTypeId.CubicMeters);

        public static double DUT_SQUARE_METERS_FromApi(this double valueApi) => UnitUtils.ConvertFromInternalUnits(valueApi, UnitTypeId.SquareMeters);

        public static double DUT_LITERS_PER_SECOND_SQUARE_METER_FromApi(this double valueApi) =>
            UnitUtils.ConvertFromInternalUnits(valueApi, UnitTypeId.LitersPerSecondSquareMeter);
    }
}
