/*
 * Returns a localized label for three known English property-group names when the UI language
 * isn't English, and returns any other value unchanged.
 */
using System.Text;

namespace JalvoFen.Revit.Extentions.Common.Controls
{
    public class ListViewFieldsTranslation
    {
        public static string TranslateGroupField(string value)
        {
            // English exits before any lookup, so GetString runs only for other languages.
            if (Ac.Mui.Localization.Language == "en")
            { return value; }
            if (value == "Identity Data") 
                return Ac.Mui.Localization.GetString("labelIdentityData", "Identity Data.");
            if (value == "Other") 
                return Ac.Mui.Localization.GetString("labelOther", "Other.");
            if (value == "Graphics") 
                return Ac.Mui.Localization.GetString("labelGraphics", "Graphics.");

            return value;
        }
    }
}
