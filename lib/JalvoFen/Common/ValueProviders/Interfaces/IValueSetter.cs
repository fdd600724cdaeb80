namespace JalvoFen.Common.ValueProviders.Interfaces
{
    /// <summary>Keeps a value on a target, and takes it away again.</summary>
    public interface IValueSetter<TTarget, TValue>
    {
        bool SetValue(TTarget target, TValue value);
        bool ClearPersistedData(TTarget target);
    }
}
