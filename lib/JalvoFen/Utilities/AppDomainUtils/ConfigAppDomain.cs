using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace JalvoFen.Utilities.AppDomainUtils
{
    /// <summary>
    /// Values that the add-ins of one Revit session share through their app domain, and the running add-in
    /// component, taken as the assembly that asks: its product name (the caption of its messages) and its
    /// title, and its help beside it (Help/&lt;name&gt;.html).
    /// </summary>
    public static class ConfigAppDomain
    {
        private const string ProductKey = "ApplicationData_Product";

        public static string GetValue(string key, string defaultValue) => AppDomain.CurrentDomain.GetData(key) as string ?? defaultValue;

        public static void SetValue(string key, string value) => AppDomain.CurrentDomain.SetData(key, value);

        /// <summary>Whether the running product is the CLT wood framing or the smart documentation one.</summary>
        public static bool IsWoodFramingCltOrSmartDocumentation()
        {
            var product = GetValue(ProductKey, "");
            return product == "WoodFramingCLT" || product == "SmartDocumentation";
        }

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
