using JalvoFen.Common.ValueProviders.Interfaces;

namespace JalvoFen.Common.ValueProviders.Implementations
{
    /// <summary>Gives the value it was made with.</summary>
    public class QuickProvider<T> : IProvider<T>
    {
        private readonly T _value;

        public QuickProvider(T value) { _value = value; }

        public T Provide() => _value;
    }
}
