using System;
using System.Reflection;

namespace JalvoFen.Utilities.AppDomainUtils
{
    /// <summary>Values that the add-ins of one Revit session share through their app domain, and what the running add-in calls itself.</summary>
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
