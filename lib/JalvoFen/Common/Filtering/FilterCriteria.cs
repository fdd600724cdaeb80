namespace JalvoFen.Common.Filtering
{
    /// <summary>How a filter rule takes an element: when the filter matches the value, or when it does not.</summary>
    public enum FilterCriteria
    {
        Equal,
        NotEqual,
    }
}
