namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>The free nogging chosen for a frame; its settings' class tells which kind it is.</summary>
    public class FreeNoggingConfiguration
    {
        public object Settings { get; set; }
    }
}
