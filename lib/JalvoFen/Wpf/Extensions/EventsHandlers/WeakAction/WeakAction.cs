using System;
using System.Reflection;

namespace JalvoFen.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>An action whose target is held weakly: once the target is collected, Execute does nothing.</summary>
    public class WeakAction<T>
    {
        private readonly WeakReference _target;
        private readonly MethodInfo _method;

        public WeakAction(Action<T> action)
        {
            _target = action.Target == null ? null : new WeakReference(action.Target);
            _method = action.Method;
        }

        public bool IsAlive => _target == null || _target.IsAlive;

        public void Execute(T parameter)
        {
            var target = _target?.Target;
            if (IsAlive) _method.Invoke(target, new object[] { parameter });
        }
    }
}
