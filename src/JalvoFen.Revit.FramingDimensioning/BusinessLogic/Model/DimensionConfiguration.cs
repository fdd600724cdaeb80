using System.Collections.Generic;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model
{
    /// <summary>A named set of dimensioning rules, kept in a file of its own.</summary>
    public class DimensionConfiguration
    {
        public List<ElementMeasureRule> Rules { get; set; } = new List<ElementMeasureRule>();
    }
}
