using System.Reflection;
using Ac.Mui;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    public static class FramingLocalizationUtils
    {
        /// <summary>The text of the key for this assembly; the default, else the key, when there is none.</summary>
        public static string GetString(string mlCode, string defaultValue = null)
        {
            return Localization.GetString(Assembly.GetExecutingAssembly(), mlCode, defaultValue, null, false, true);
        }
    }
}
