using System;
using System.IO;
using System.Runtime.CompilerServices;
using JalvoFen.Utilities.AppDomainUtils;

namespace System.Runtime.CompilerServices
{
    /// <summary>The compiler's mark of a module initializer, which .NET Framework 4.8 does not ship.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace JalvoFen.Tests
{
    internal static class TestFolder
    {
        /// <summary>As the test assembly loads, the suite's presets and settings go to a folder of the run's own, not the user's.</summary>
        [ModuleInitializer]
        internal static void UseOwnFolder() =>
            ApplicationData.Folder = Path.Combine(Path.GetTempPath(), "JalvoFen.Tests-" + Guid.NewGuid().ToString("N"));
    }
}
