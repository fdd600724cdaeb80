using System.Collections.Generic;
using Autodesk.Revit.DB;
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    /// <summary>
    /// An element that gets framed: the element itself (a host or a part of it), the host whose layers it
    /// comes from, the directions of its frame, and the frames made in it.
    /// </summary>
    public class FramingHost
    {
        public FramingHost(Element directFrameHost, Element parentHost, FrameVectors fv)
        {
            DirectFrameHost = directFrameHost;
            ParentHost = parentHost;
            Fv = fv;
        }

        public Element DirectFrameHost { get; }
        public Element ParentHost { get; }
        public FrameVectors Fv { get; }
        public Document Document => DirectFrameHost.Document;
        public List<TotalFrame> Frames { get; } = new List<TotalFrame>();
    }
}
