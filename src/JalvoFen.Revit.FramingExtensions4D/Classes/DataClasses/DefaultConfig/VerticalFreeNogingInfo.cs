namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>The configuration of free vertical nogging.</summary>
    public class VerticalFreeNogingInfo
    {
        public VerticalFreeNoggingSettings Settings { get; set; } = new VerticalFreeNoggingSettings();
    }
}
