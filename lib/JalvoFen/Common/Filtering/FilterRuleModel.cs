namespace JalvoFen.Common.Filtering
{
    /// <summary>A stored filter rule: the filter's name and the value to match.</summary>
    public class FilterRuleModel
    {
        public string FilterName { get; set; }
        public string Value { get; set; }
    }
}
