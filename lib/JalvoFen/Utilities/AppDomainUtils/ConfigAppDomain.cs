using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace JalvoFen.Utilities.AppDomainUtils
{
    /// <summary>
    /// The running add-in component, taken as the assembly that asks: its product name (the caption of
    /// its messages) and its title, and its help beside it (Help/&lt;name&gt;.html).
    /// </summary>
    public static class ConfigAppDomain
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetComponentName() => ProductOf(Assembly.GetCallingAssembly());

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetComponentDisplayName() => TitleOf(Assembly.GetCallingAssembly());

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowHelp()
        {
            var component = Assembly.GetCallingAssembly();
            var help = Path.Combine(ElementUtils.CurrentComponent.FolderOf(component), "Help", ProductOf(component) + ".html");
            if (File.Exists(help)) Process.Start(help);
        }

        internal static string ProductOf(Assembly component) =>
            component.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? component.GetName().Name;

        internal static string TitleOf(Assembly component) =>
            component.GetCustomAttribute<AssemblyTitleAttribute>()?.Title ?? ProductOf(component);
    }
}
