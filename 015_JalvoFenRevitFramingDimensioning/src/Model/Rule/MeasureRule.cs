namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>A dimensioning rule.</summary>
    public class MeasureRule
    {
    }
}
