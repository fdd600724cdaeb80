namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>The kind of element a frame is made for; the names are also the icon folders of each host.</summary>
    public enum FrameHostType
    {
        WallFrame,
        FloorFrame,
        RoofFrame,
    }
}
