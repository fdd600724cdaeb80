namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Measure.Enums
{
    /// <summary>How a measurement is taken: straight along the element, or along a sloped structural framing.</summary>
    public enum MeasurementCategory
    {
        Straight,
        Sloped,
    }
}
