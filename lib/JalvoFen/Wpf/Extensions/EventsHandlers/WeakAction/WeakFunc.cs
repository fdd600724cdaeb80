using System;
using System.Reflection;

namespace JalvoFen.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>A function whose target is held weakly: once the target is collected, Execute gives default(T).</summary>
    public class WeakFunc<T>
    {
        private readonly WeakReference _target;
        private readonly MethodInfo _method;

        public WeakFunc(Func<T> func)
        {
            _target = func.Target == null ? null : new WeakReference(func.Target);
            _method = func.Method;
        }

        public bool IsAlive => _target == null || _target.IsAlive;

        public T Execute()
        {
            var target = _target?.Target;
            return IsAlive ? (T)_method.Invoke(target, null) : default(T);
        }
    }
}
