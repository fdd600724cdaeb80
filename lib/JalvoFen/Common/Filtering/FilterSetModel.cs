using System.Collections.Generic;

namespace JalvoFen.Common.Filtering
{
    /// <summary>A stored set of filter rules; an element passes when it matches every rule.</summary>
    public class FilterSetModel
    {
        public List<FilterRuleModel> Rules { get; set; } = new List<FilterRuleModel>();
    }
}
