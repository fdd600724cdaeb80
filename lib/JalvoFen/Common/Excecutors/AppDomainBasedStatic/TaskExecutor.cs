using System;

namespace JalvoFen.Common.Excecutors.AppDomainBasedStatic
{
    /// <summary>Runs work that changes the model where Revit allows it.</summary>
    public static class TaskExecutor
    {
        /// <summary>
        /// Runs the task. A modal window's command is inside Revit's API context, and the element browser
        /// of the host example runs in its command too, so the task runs at once.
        /// </summary>
        public static void ExecuteTaskModalOrModless(Action task, string name)
        {
            task();
        }
    }
}
