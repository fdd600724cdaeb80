namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>How noggings treat the members around openings.</summary>
    public class NoggingOpeningSettings
    {
        /// <summary>Leaves out the members marked "Build In Place".</summary>
        public bool DontTakeBuildInPlace { get; set; }
    }
}
