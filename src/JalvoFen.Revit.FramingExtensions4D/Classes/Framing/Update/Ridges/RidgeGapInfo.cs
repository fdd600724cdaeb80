/*
 * Plain data holder pairing a ridge with its left and right profile segments, a ridge beam count
 * and a ridge block.
 */
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges
{
    public class RidgeGapInfo
    {
        public Ridge Ridge;
        public ProfileSegment SegmentOnLeft;
        public ProfileSegment SegmentOnRight;
        /// <summary>
        /// Nothing is validated here: this count starts at zero and the reference fields start as
        /// null until a caller sets them.
        /// </summary>
        public int CountOfRidgeBeams;
        public RidgeBlock RidgeBlock;
    }
}
