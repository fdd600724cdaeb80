using JalvoFen.Common.Filtering;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>What every rule has: the filter of the elements (hosts) it dimensions.</summary>
    public class CommonMeasureDetails
    {
        public FilterSetModel HostFilter { get; set; } = new FilterSetModel();
    }
}
