using System.Reflection;

namespace JalvoFen.Utilities.AppDomainUtils
{
    /// <summary>What the add-in component that is running calls itself.</summary>
    public static class ConfigAppDomain
    {
        /// <summary>The name of the calling add-in's assembly.</summary>
        public static string GetComponentName()
        {
            return Assembly.GetCallingAssembly().GetName().Name;
        }

        /// <summary>The title of the calling add-in's assembly, else its name: the name of undo steps and captions.</summary>
        public static string GetComponentDisplayName()
        {
            var assembly = Assembly.GetCallingAssembly();
            var title = assembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
            return string.IsNullOrEmpty(title) ? assembly.GetName().Name : title;
        }
    }
}
