using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>A rule that dimensions single elements, with the dimension type to use.</summary>
    public class ElementMeasureRule : MeasureRule
    {
        public DimensionType DimensionType { get; set; }
    }
}
