using System;

namespace JalvoFen.Utilities.AppDomainUtils
{
    /// <summary>Values that the add-ins of one Revit session share through their app domain.</summary>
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
    }
}
