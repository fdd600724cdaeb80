using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.ElementUtils
{
    /// <summary>
    /// The installed add-in component that asks (its assembly): the folder it is installed in, where
    /// its shipped data lies, its library of data files there, and its package language.
    /// </summary>
    public static class CurrentComponent
    {
        public static ComponentInfo Component
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new ComponentInfo(ConfigAppDomain.TitleOf(Assembly.GetCallingAssembly()));
        }

        public static string ProgramDataFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FolderOf(Assembly.GetCallingAssembly());
        }

        public static InstalledComponentInfo InstalledComponent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var component = Assembly.GetCallingAssembly();
                var language = component.GetCustomAttribute<System.Resources.NeutralResourcesLanguageAttribute>()?.CultureName ?? "en";
                return new InstalledComponentInfo(new ComponentPackage(language), Path.Combine(FolderOf(component), "Library"));
            }
        }

        /// <summary>The folder the assembly was installed in, also when it runs from a shadow copy.</summary>
        internal static string FolderOf(Assembly component) => Path.GetDirectoryName(new System.Uri(component.CodeBase).LocalPath);
    }
}
