using System.Linq;
using System.Reflection;

namespace JalvoFen.Utilities
{
    public static class ReflectionUtils
    {
        /// <summary>Copies the public readable and writable properties and the public fields that TBase declares or inherits.</summary>
        public static void CopyBaseClassValuesToDerivedClass<TBase, TDerived>(TBase source, TDerived target) where TDerived : TBase
        {
            foreach (var property in typeof(TBase).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite))
                property.SetValue(target, property.GetValue(source));
            foreach (var field in typeof(TBase).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsInitOnly))
                field.SetValue(target, field.GetValue(source));
        }
    }
}
