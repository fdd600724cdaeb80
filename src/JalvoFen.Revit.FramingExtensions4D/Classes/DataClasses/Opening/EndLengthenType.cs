namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Opening
{
    /// <summary>How the end of a plate is lengthened.</summary>
    public enum EndLengthenType
    {
        AutoCalculatedFromProfile,
        ExternallyLengthenedByOtherElements,
    }
}
