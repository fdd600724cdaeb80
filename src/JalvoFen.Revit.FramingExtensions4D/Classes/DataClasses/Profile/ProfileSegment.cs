using System;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Profile
{
    /// <summary>One segment of a plate's profile, with the kind of joint at each of its ends.</summary>
    public class ProfileSegment
    {
        public ProfileSegment(Line line) { Line = line; }

        public Line Line { get; }
        public bool IsEndLeft { get; set; }
        public bool IsEndRight { get; set; }
        public bool IsTConnectionStart { get; set; }
        public bool IsTConnectionEnd { get; set; }

        /// <summary>
        /// The rise of the segment in degrees (-90 to 90) above the horizontal: the frame's own bottom-to-top
        /// direction is up when the frame is rotated by its slope, else the vertical.
        /// </summary>
        public double GetRealPitch(bool rotateBySlope, XYZ bottomToTopDirection)
        {
            var up = rotateBySlope ? bottomToTopDirection.Normalize() : XYZ.BasisZ;
            return Math.Asin(Math.Max(-1, Math.Min(1, Line.Direction.DotProduct(up)))) * 180 / Math.PI;
        }
    }
}
