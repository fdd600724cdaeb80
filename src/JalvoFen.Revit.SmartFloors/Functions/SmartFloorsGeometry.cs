using System;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.SmartFloors.Functions
{
    public static class SmartFloorsGeometry
    {
        /// <summary>Whether the location lines of the two supports run parallel in plan.</summary>
        public static bool CheckIfLocationLinesAreParrarel(Autodesk.Revit.Creation.Application appCreation, Element first, Element second)
        {
            Line firstLine = null, secondLine = null;
            LayoutDistributionCalculations.GetLocationLineForSupport(first, ref firstLine);
            LayoutDistributionCalculations.GetLocationLineForSupport(second, ref secondLine);
            return firstLine != null && secondLine != null && Math.Abs(firstLine.Direction.CrossProduct(secondLine.Direction).Z) < 1e-6;
        }
    }
}
