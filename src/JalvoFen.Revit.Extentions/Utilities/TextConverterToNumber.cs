using System.Globalization;
using Autodesk.Revit.DB;
using JalvoFen.Revit.UnitUtilities;

namespace JalvoFen.Revit.Extentions.Utilities
{
    /// <summary>Numbers the user typed, lengths in the document's display unit.</summary>
    public class TextConverterToNumber
    {
        /// <summary>The typed length in internal units; null for text that is no number.</summary>
        public double? ConvertToDouble(Document doc, string text)
        {
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out var value) ||
                double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value.Document_Length_DUT_ToApi(doc);
            }
            return null;
        }

        /// <summary>The typed whole number; null for text that is none.</summary>
        public int? ConvertToInt(Document doc, string text)
        {
            return int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out var value) ? value : (int?)null;
        }
    }
}
