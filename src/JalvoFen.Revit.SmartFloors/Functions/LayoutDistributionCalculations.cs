using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.SmartFloors.Common;

namespace JalvoFen.Revit.SmartFloors.Functions
{
    /// <summary>
    /// Lays out a smart-floor group. The precast panels span from the base support to the end support,
    /// bearing on each by its imposition, and lie side by side along the base support, from the support
    /// the layout begins at to the one it ends at. What the whole panels leave of that length (the hole)
    /// is the cast-in-place floor, at the beginning, the end or the middle of the layout.
    /// </summary>
    public class LayoutDistributionCalculations
    {
        private const double Tolerance = 1e-6;

        public bool GetOrderOK { get; private set; } = true;
        public double GetHole { get; private set; }
        public int GetNumberOfFloorsToInsert { get; private set; }
        public int GetMaxNumberOfFloorsToInsert { get; private set; }
        /// <summary>The length of the layout, from the support it begins at to the one it ends at.</summary>
        public double GetLength { get; private set; }
        public FloorInsertionInformation GetFloorInformation { get; private set; }
        public bool LayoutBeginningOffsetError { get; private set; }
        public bool LayoutEndOffsetError { get; private set; }
        public bool StartOffsetError { get; private set; }
        public bool EndOffsetError { get; private set; }
        /// <summary>The supports can't hold a layout: base and end are not parallel, or a layout support runs along them.</summary>
        public bool _WrongSelection;

        /// <summary>The straight location line of a wall, beam, model line or grid; null for any other element.</summary>
        public static void GetLocationLineForSupport(Element support, ref Line locationLine)
        {
            var curve = support is Grid grid ? grid.Curve : (support?.Location as LocationCurve)?.Curve;
            locationLine = curve as Line;
        }

        /// <summary>
        /// Calculates the layout for the placement ("begining", "end" or "middle") of the cast-in-place floor
        /// and the wanted number of panels (0 or less for as many as fit; more than fit are cut down unless
        /// ignoreMaximum). Once the dialog is loaded, a changed offset asks for as many panels as fit.
        /// False when there is no layout: see the offset errors and _WrongSelection.
        /// </summary>
        public bool CalculateDistributionForWall(UIApplication uiApp, string placement, int numberOfFloors,
            InsertionSupportInformation information, bool ignoreMaximum, bool offsetChanged, bool isLoaded)
        {
            Line baseLine = null, endLine = null, beginLine = null, layoutEndLine = null;
            GetLocationLineForSupport(information.baseSupport, ref baseLine);
            GetLocationLineForSupport(information.endSupport, ref endLine);
            GetLocationLineForSupport(information.layoutBeginingSupport, ref beginLine);
            GetLocationLineForSupport(information.layoutEndSupport, ref layoutEndLine);
            if (baseLine == null || endLine == null || beginLine == null || layoutEndLine == null || information.level == null)
            {
                _WrongSelection = true;
                return false;
            }
            var along = Flat(baseLine.Direction);
            if (!Parallel(along, Flat(endLine.Direction)) || Parallel(along, Flat(beginLine.Direction)) || Parallel(along, Flat(layoutEndLine.Direction)))
            {
                _WrongSelection = true;
                return false;
            }
            var across = new XYZ(-along.Y, along.X, 0);
            if ((endLine.Origin - baseLine.Origin).DotProduct(across) < 0)
            {
                across = -across;
            }
            var beginAt = Intersection(baseLine, beginLine).DotProduct(along);
            var endAt = Intersection(baseLine, layoutEndLine).DotProduct(along);
            if (endAt < beginAt)
            {
                along = -along;
                beginAt = -beginAt;
                endAt = -endAt;
            }

            StartOffsetError = BearingError(information.baseImposition, information.baseSupport);
            EndOffsetError = BearingError(information.endImposition, information.endSupport);
            LayoutBeginningOffsetError = BearingError(information.layoutBeginingImposition, information.layoutBeginingSupport);
            LayoutEndOffsetError = BearingError(information.layoutEndImposition, information.layoutEndSupport);
            if (StartOffsetError || EndOffsetError || LayoutBeginningOffsetError || LayoutEndOffsetError || information.panelWidth <= 0)
            {
                return false;
            }

            var spanStart = Flat(baseLine.Origin).DotProduct(across) + Thickness(information.baseSupport) / 2 - information.baseImposition;
            var spanEnd = Flat(endLine.Origin).DotProduct(across) - Thickness(information.endSupport) / 2 + information.endImposition;
            var layoutStart = beginAt + Thickness(information.layoutBeginingSupport) / 2 - information.layoutBeginingImposition;
            var layoutEnd = endAt - Thickness(information.layoutEndSupport) / 2 + information.layoutEndImposition;
            var span = spanEnd - spanStart;
            GetLength = layoutEnd - layoutStart;
            GetOrderOK = span > Tolerance && GetLength > Tolerance;
            if (!GetOrderOK)
            {
                return true;
            }
            if (span > information.panelLength + Tolerance)
            {
                return false;
            }

            GetMaxNumberOfFloorsToInsert = (int)Math.Floor(GetLength / information.panelWidth + Tolerance);
            var count = numberOfFloors <= 0 || offsetChanged && isLoaded ? GetMaxNumberOfFloorsToInsert : numberOfFloors;
            GetNumberOfFloorsToInsert = ignoreMaximum ? count : Math.Min(count, GetMaxNumberOfFloorsToInsert);
            GetHole = GetLength - GetNumberOfFloorsToInsert * information.panelWidth;

            var layout = new FloorInsertionInformation
            {
                normalVector = across,
                layoutDirection = along,
                origin = along * layoutStart + across * spanStart + new XYZ(0, 0, information.level.Elevation),
                spanLength = span,
                castInPlacePosition = placement,
            };
            for (var i = 0; i < GetNumberOfFloorsToInsert; i++)
            {
                layout.stripWidths.Add(information.panelWidth);
            }
            if (GetHole > Tolerance)
            {
                layout.castInPlaceIndex = placement == "begining" ? 0 : placement == "middle" ? GetNumberOfFloorsToInsert / 2 : GetNumberOfFloorsToInsert;
                layout.stripWidths.Insert(layout.castInPlaceIndex, GetHole);
            }
            GetFloorInformation = layout;
            return true;
        }

        private static XYZ Flat(XYZ vector) => new XYZ(vector.X, vector.Y, 0);

        private static bool Parallel(XYZ a, XYZ b) => Math.Abs(a.Normalize().CrossProduct(b.Normalize()).Z) < Tolerance;

        /// <summary>Where the second line, made endless, crosses the first, in plan.</summary>
        private static XYZ Intersection(Line first, Line second)
        {
            var d1 = Flat(first.Direction);
            var d2 = Flat(second.Direction);
            var offset = Flat(second.Origin) - Flat(first.Origin);
            var t = (offset.X * d2.Y - offset.Y * d2.X) / (d1.X * d2.Y - d1.Y * d2.X);
            return Flat(first.Origin) + d1 * t;
        }

        /// <summary>The thickness of a wall support; lines, grids and beams count as none.</summary>
        private static double Thickness(Element support) => JalvoFen.ElementUtils.Parameters.GetWallWidthByParam(support);

        /// <summary>A bearing is wrong when negative, or deeper than a wall support is thick.</summary>
        private static bool BearingError(double imposition, Element support) =>
            imposition < 0 || support is Wall && imposition > Thickness(support) + Tolerance;
    }
}
