// Stand-in for Revit's units: the ForgeTypeId identifiers of specs, units and parameter groups, the
// document's display units, and the conversions between internal units (feet based) and other units.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum DisplayUnit { IMPERIAL = 0, METRIC = 1 }

    public class ForgeTypeId
    {
        public ForgeTypeId(string typeId) { TypeId = typeId ?? ""; }
        public string TypeId { get; }
        public override bool Equals(object obj) => obj is ForgeTypeId other && other.TypeId == TypeId;
        public override int GetHashCode() => TypeId.GetHashCode();
        public override string ToString() => TypeId;
        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);
    }

    public static class SpecTypeId
    {
        public static ForgeTypeId Number { get; } = new ForgeTypeId("autodesk.spec.aec:number-2.0.0");
        public static ForgeTypeId Length { get; } = new ForgeTypeId("autodesk.spec.aec:length-2.0.0");
        public static ForgeTypeId Area { get; } = new ForgeTypeId("autodesk.spec.aec:area-2.0.0");
        public static ForgeTypeId Volume { get; } = new ForgeTypeId("autodesk.spec.aec:volume-2.0.0");
        public static ForgeTypeId AirFlow { get; } = new ForgeTypeId("autodesk.spec.aec.hvac:airFlow-2.0.0");
        public static ForgeTypeId AirFlowDensity { get; } = new ForgeTypeId("autodesk.spec.aec.hvac:airFlowDensity-2.0.0");

        public static class String
        {
            public static ForgeTypeId Text { get; } = new ForgeTypeId("autodesk.spec:spec.string-2.0.0");
        }

        public static class Int
        {
            public static ForgeTypeId Integer { get; } = new ForgeTypeId("autodesk.spec:spec.int64-2.0.0");
        }
    }

    public static class UnitTypeId
    {
        public static ForgeTypeId General { get; } = new ForgeTypeId("autodesk.unit.unit:general-1.0.1");
        public static ForgeTypeId Feet { get; } = new ForgeTypeId("autodesk.unit.unit:feet-1.0.1");
        public static ForgeTypeId Meters { get; } = new ForgeTypeId("autodesk.unit.unit:meters-1.0.1");
        public static ForgeTypeId Millimeters { get; } = new ForgeTypeId("autodesk.unit.unit:millimeters-1.0.1");
        public static ForgeTypeId SquareFeet { get; } = new ForgeTypeId("autodesk.unit.unit:squareFeet-1.0.1");
        public static ForgeTypeId SquareMeters { get; } = new ForgeTypeId("autodesk.unit.unit:squareMeters-1.0.1");
        public static ForgeTypeId CubicFeet { get; } = new ForgeTypeId("autodesk.unit.unit:cubicFeet-1.0.1");
        public static ForgeTypeId CubicMeters { get; } = new ForgeTypeId("autodesk.unit.unit:cubicMeters-1.0.1");
        public static ForgeTypeId CubicFeetPerMinute { get; } = new ForgeTypeId("autodesk.unit.unit:cubicFeetPerMinute-1.0.1");
        public static ForgeTypeId LitersPerSecond { get; } = new ForgeTypeId("autodesk.unit.unit:litersPerSecond-1.0.1");
        public static ForgeTypeId LitersPerSecondSquareMeter { get; } = new ForgeTypeId("autodesk.unit.unit:litersPerSecondSquareMeter-1.0.1");
    }

    public static class GroupTypeId
    {
        public static ForgeTypeId IdentityData { get; } = new ForgeTypeId("autodesk.parameter.group:identityData-1.0.0");
    }

    public static class UnitUtils
    {
        // How many of the unit make one internal unit (ft, ft², ft³, ft³/s, ft/s).
        private static readonly Dictionary<ForgeTypeId, double> PerInternalUnit = new Dictionary<ForgeTypeId, double>
        {
            [UnitTypeId.General] = 1,
            [UnitTypeId.Feet] = 1,
            [UnitTypeId.Meters] = 0.3048,
            [UnitTypeId.Millimeters] = 304.8,
            [UnitTypeId.SquareFeet] = 1,
            [UnitTypeId.SquareMeters] = 0.09290304,
            [UnitTypeId.CubicFeet] = 1,
            [UnitTypeId.CubicMeters] = 0.028316846592,
            [UnitTypeId.CubicFeetPerMinute] = 60,
            [UnitTypeId.LitersPerSecond] = 28.316846592,
            [UnitTypeId.LitersPerSecondSquareMeter] = 304.8,
        };

        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId) => value * Factor(unitTypeId);

        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId) => value / Factor(unitTypeId);

        private static double Factor(ForgeTypeId unitTypeId) =>
            unitTypeId != null && PerInternalUnit.TryGetValue(unitTypeId, out var factor) ? factor
                : throw new Exceptions.ArgumentException("The unit is not a valid unit.");
    }

    /// <summary>The display units of a document: for each spec the unit values are shown in.</summary>
    public class Units
    {
        private readonly Dictionary<ForgeTypeId, FormatOptions> _options = new Dictionary<ForgeTypeId, FormatOptions>();

        public Units(UnitSystem unitSystem)
        {
            var metric = unitSystem == UnitSystem.Metric;
            _options[SpecTypeId.Length] = new FormatOptions(metric ? UnitTypeId.Millimeters : UnitTypeId.Feet);
            _options[SpecTypeId.Area] = new FormatOptions(metric ? UnitTypeId.SquareMeters : UnitTypeId.SquareFeet);
            _options[SpecTypeId.Volume] = new FormatOptions(metric ? UnitTypeId.CubicMeters : UnitTypeId.CubicFeet);
            _options[SpecTypeId.AirFlow] = new FormatOptions(metric ? UnitTypeId.LitersPerSecond : UnitTypeId.CubicFeetPerMinute);
            if (metric) _options[SpecTypeId.AirFlowDensity] = new FormatOptions(UnitTypeId.LitersPerSecondSquareMeter);
        }

        public FormatOptions GetFormatOptions(ForgeTypeId specTypeId) =>
            _options.TryGetValue(specTypeId, out var options) ? options : new FormatOptions(UnitTypeId.General);
    }

    public enum UnitSystem { Imperial = 0, Metric = 1 }

    public class FormatOptions
    {
        private readonly ForgeTypeId _unitTypeId;
        public FormatOptions(ForgeTypeId unitTypeId) { _unitTypeId = unitTypeId; }
        public ForgeTypeId GetUnitTypeId() => _unitTypeId;
    }
}
