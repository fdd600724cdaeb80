using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    /// <summary>The directions of a frame: along its plates, and from its bottom plate to its top plate.</summary>
    public class FrameVectors
    {
        public FrameVectors(XYZ leftToRight, XYZ bottomToTop)
        {
            LeftToRight = leftToRight.Normalize();
            BottomToTop = bottomToTop.Normalize();
        }

        public XYZ LeftToRight { get; }
        public XYZ BottomToTop { get; }
    }
}
