namespace JalvoFen.Common.Filtering.Interfaces
{
    /// <summary>A named filter: takes the element's parameter and tells whether the element matches a value.</summary>
    public interface IFilterBy<TElement, TParameter, TValue>
    {
        string Name { get; }
        TParameter GetParameter(TElement element);
        bool Matches(TElement element, TValue value);
    }
}
