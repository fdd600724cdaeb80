namespace JalvoFen.Revit.ExcelReader.Utils;

/// <summary>
/// Simple argument that wraps a single value.
/// </summary>
internal class Argument<T> : IArgument<T>
{
    private T _value;

    public Argument(T value)
    {
        _value = value;
    }

    #region IArgument

    /// <summary>
    /// Explicit implementation, so Value is readable only through IArgument&lt;T&gt;.
    /// </summary>
    T IArgument<T>.Value => _value;

    #endregion
}
