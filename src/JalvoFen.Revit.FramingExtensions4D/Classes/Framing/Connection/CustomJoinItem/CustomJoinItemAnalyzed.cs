namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Connection.CustomJoinItem
{
    /// <summary>An item of a custom join, with what its analysis found.</summary>
    public class CustomJoinItemAnalyzed
    {
    }
}
