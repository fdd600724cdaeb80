using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality
{
    /// <summary>Vectors are equal when they are parallel, in the same or the opposite direction.</summary>
    public class ParallelVectorEqualityComparer : IEqualityComparer<XYZ>
    {
        private const double Tolerance = 1e-6;

        public bool Equals(XYZ first, XYZ second)
        {
            if (first == null || second == null) return first == second;
            return first.Normalize().CrossProduct(second.Normalize()).GetLength() < Tolerance;
        }

        /// <summary>One code for both senses of a direction: the unit vector turned to point the same way, rounded.</summary>
        public int GetHashCode(XYZ vector)
        {
            var unit = vector.Normalize();
            var firstNonZero = Math.Abs(unit.X) > Tolerance ? unit.X : Math.Abs(unit.Y) > Tolerance ? unit.Y : unit.Z;
            if (firstNonZero < 0) unit = -unit;
            return (Math.Round(unit.X, 4), Math.Round(unit.Y, 4), Math.Round(unit.Z, 4)).GetHashCode();
        }
    }
}
