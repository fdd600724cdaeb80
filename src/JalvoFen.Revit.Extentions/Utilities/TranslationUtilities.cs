namespace JalvoFen.Revit.Extentions.Utilities
{
    public static class TranslationUtilities
    {
        /// <summary>The UI text of the key, or defaultValue when there is none.</summary>
        public static string GetText(string key, string defaultValue)
        {
            return Ac.Mui.Localization.GetString(key, defaultValue);
        }
    }
}
