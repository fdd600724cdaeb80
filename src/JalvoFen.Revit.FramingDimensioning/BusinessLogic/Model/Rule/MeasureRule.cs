using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// A dimensioning rule: its name, the filter of the elements it takes, and the category whose parameters
    /// that filter offers (none: the parameters of every element).
    /// </summary>
    public class MeasureRule
    {
        public string Name { get; set; }
        public BuiltInCategory ParametersCategory { get; set; } = BuiltInCategory.INVALID;
        public CommonMeasureDetails CommonDetails { get; set; } = new CommonMeasureDetails();
        public FilterElementsConfiguration FilterElements { get; set; } = new FilterElementsConfiguration();
    }
}
