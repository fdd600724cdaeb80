namespace JalvoFen.Common.Filtering
{
    /// <summary>A stored filter rule: the filter's name, the value to match and whether an element must match it or not.</summary>
    public class FilterRuleModel
    {
        public string FilterName { get; set; }
        public string Value { get; set; }
        public FilterCriteria Criteria { get; set; }
    }
}
