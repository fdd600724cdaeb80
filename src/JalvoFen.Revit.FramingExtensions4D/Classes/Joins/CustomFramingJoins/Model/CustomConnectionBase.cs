namespace JalvoFen.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>A framing connection (a block) that the user defines.</summary>
    public class CustomConnectionBase
    {
    }
}
