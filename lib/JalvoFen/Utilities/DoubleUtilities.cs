using System;

namespace JalvoFen.Utilities
{
    public static class DoubleUtilities
    {
        private const double Tolerance = 1e-9;

        public static bool IsDoublesEqual(double first, double second) => Math.Abs(first - second) < Tolerance;
    }
}
