/*
 * Sets end flags on two adjacent profile segments where one of them is perpendicular, choosing the
 * flag by whether that segment's real pitch counts as 90 degrees for the bottom or top side given
 * at construction.
 */
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Profile;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    public class StandartLeftRightSetter : ILeftRightSetter
    {
        private readonly bool _bottom;
        private readonly bool _rotateBySlope;
        private readonly XYZ _bottomToTopDirection;
        /// <summary>
        /// Initialized true and readonly, so both methods always set a flag.
        /// </summary>
        private readonly bool setLeftRightInPerpendicularJoins = true;

        /// <summary>
        /// The stored side and pitch options are reused by every call to GetRealPitch.
        /// </summary>
        public StandartLeftRightSetter(bool bottom, bool rotateBySlope, XYZ bottomToTopDirection)
        {
            _bottom = bottom;
            _rotateBySlope = rotateBySlope;
            _bottomToTopDirection = bottomToTopDirection;
        }

        public void CurrentIsPerpendicularSetNext<T>(T current, T next) where T : ProfileSegment
        {
            if (setLeftRightInPerpendicularJoins)
            {
                // A pitch that IsAngle90 accepts gives next a left end, and any other pitch marks
                // next as starting a T-connection; flags are only set to true here, never cleared.
                if (MitterByParameters.IsAngle90(current.GetRealPitch(_rotateBySlope, _bottomToTopDirection), _bottom))
                {
                    next.IsEndLeft = true;
                }
                else
                {
                    next.IsTConnectionStart = true;
                }
            }
        }

        public void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment
        {
            if (setLeftRightInPerpendicularJoins)
            {
                // If next's pitch counts as 90 for this bottom/top side, current gets a right end;
                // otherwise current gets a T-connection end.
                if (MitterByParameters.IsAngle90(next.GetRealPitch(_rotateBySlope, _bottomToTopDirection), _bottom))
                {
                    current.IsEndRight = true;
                }
                else
                {
                    current.IsTConnectionEnd = true;
                }
            }
        }
    }
}
