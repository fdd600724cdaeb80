namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>A ridge (a highest point) of a frame's profile.</summary>
    public class Ridge
    {
    }
}
