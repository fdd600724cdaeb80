namespace JalvoFen.Revit.Extentions.Utilities
{
    /// <summary>Marks a form that answers F1 with help.</summary>
    public interface IF1Help
    {
    }
}
