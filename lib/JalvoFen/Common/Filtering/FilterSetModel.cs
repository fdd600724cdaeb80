using System.Collections.ObjectModel;

namespace JalvoFen.Common.Filtering
{
    /// <summary>A stored set of filter rules; an element passes when it matches every rule.</summary>
    public class FilterSetModel
    {
        public ObservableCollection<FilterRuleModel> Rules { get; set; } = new ObservableCollection<FilterRuleModel>();
    }
}
