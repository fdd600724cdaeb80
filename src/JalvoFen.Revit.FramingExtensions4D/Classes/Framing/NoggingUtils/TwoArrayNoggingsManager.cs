namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.NoggingUtils
{
    /// <summary>Places noggings in two rows.</summary>
    public class TwoArrayNoggingsManager
    {
    }
}
