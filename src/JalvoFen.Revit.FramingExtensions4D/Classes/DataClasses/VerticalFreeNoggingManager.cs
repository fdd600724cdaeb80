namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>Places the free vertical noggings of a frame, by its configuration.</summary>
    public class VerticalFreeNoggingManager
    {
        public FreeNoggingConfiguration Settings { get; } = new FreeNoggingConfiguration();
    }
}
