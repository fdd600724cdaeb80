namespace Ac.Mui
{
    public static class LocalizationExtensions
    {
        /// <summary>The UI text of the key.</summary>
        public static string Localize(this string key)
        {
            return Localization.GetString(key);
        }
    }
}
