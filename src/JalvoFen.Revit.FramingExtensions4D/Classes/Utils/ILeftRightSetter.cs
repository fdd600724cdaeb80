using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>Sets the end flags of two profile segments that meet at a right angle.</summary>
    public interface ILeftRightSetter
    {
        void CurrentIsPerpendicularSetNext<T>(T current, T next) where T : ProfileSegment;
        void NextIsPerpendicularSetCurrent<T>(T current, T next) where T : ProfileSegment;
    }
}
