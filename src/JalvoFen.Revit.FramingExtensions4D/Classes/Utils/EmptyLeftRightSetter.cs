/*
 * Implements ILeftRightSetter with two methods that do nothing, so segments meeting at a
 * perpendicular join keep whatever end flags they already have.
 */
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    public class EmptyLeftRightSetter : ILeftRightSetter
    {
        public void CurrentIsPerpendicularSetNext<T>(T current, T next) where T : ProfileSegment
        {            
        }

        public void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment
        {            
        }
    }
}
