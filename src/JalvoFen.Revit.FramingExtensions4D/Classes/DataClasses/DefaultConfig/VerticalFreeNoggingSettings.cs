namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public class VerticalFreeNoggingSettings
    {
        public NoggingOpeningSettings OpeningSettings { get; set; } = new NoggingOpeningSettings();
    }
}
