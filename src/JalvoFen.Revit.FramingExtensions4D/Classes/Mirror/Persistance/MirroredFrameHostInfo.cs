namespace JalvoFen.Revit.FramingExtensions4D.Classes.Mirror.Persistance
{
    /// <summary>The host that a framed host was mirrored from (its unique id).</summary>
    public class MirroredFrameHostInfo
    {
        public string OriginalHostUniqueId { get; set; }
    }
}
