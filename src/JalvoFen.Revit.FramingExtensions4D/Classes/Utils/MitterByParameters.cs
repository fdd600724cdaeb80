using System;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    public static class MitterByParameters
    {
        private const double ToleranceDegrees = 1e-3;

        /// <summary>Whether a segment's pitch (in degrees) is a right angle: the same rule for bottom and top plates.</summary>
        public static bool IsAngle90(double pitch, bool bottom)
        {
            return Math.Abs(Math.Abs(pitch) - 90) < ToleranceDegrees;
        }
    }
}
