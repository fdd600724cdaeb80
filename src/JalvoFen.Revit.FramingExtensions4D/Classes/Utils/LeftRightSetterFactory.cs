/*
 * Chooses how perpendicular joins are flagged: either a setter that does nothing or the standard
 * setter, which sets end flags based on pitch.
 */
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Profile;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    public static class LeftRightSetterFactory
    {
        public static ILeftRightSetter Create(bool bottom, bool rotateBySlope, XYZ bottomToTopDirection, bool miter, bool insertRidges, bool applyMitterOffToWallToolMitterTopBottomPlates)
        {
            // The empty setter is returned only when insertRidges is false and either miter is
            // true or applyMitterOffToWallToolMitterTopBottomPlates is false; for example,
            // insertRidges=false, miter=false and that option true falls through to the standard
            // setter.
            if (!insertRidges)
                if (miter || !applyMitterOffToWallToolMitterTopBottomPlates)
                {
                    return new EmptyLeftRightSetter();
                }

            return new StandartLeftRightSetter(bottom, rotateBySlope, bottomToTopDirection);
        }
    }    
}
