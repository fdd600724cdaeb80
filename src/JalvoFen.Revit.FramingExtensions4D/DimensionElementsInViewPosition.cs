namespace JalvoFen.Revit.FramingExtensions4D
{
    /// <summary>Which side of a view the dimensioned elements are on.</summary>
    public enum DimensionElementsInViewPosition
    {
        Front,
        Back,
        Sides,
    }
}
