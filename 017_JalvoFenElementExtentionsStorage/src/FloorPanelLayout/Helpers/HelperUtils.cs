using System;
using System.IO;
using JalvoFen.ElementExtentions;

namespace JalvoFen.FloorPanelLayout.Helpers
{
    /// <summary>
    /// Kept in this part, beside DocumentContainer that it takes, since lib may not use a part's type.
    /// </summary>
    public static class HelperUtils
    {
        /// <summary>The user's folder of hole-type families for the Revit version that has the document open.</summary>
        public static string GetActiveLocation(DocumentContainer docH)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "JalvoFen", "FloorPanelLayout",
                docH.UiDoc.Application.Application.VersionNumber, "Hole Types");
        }
    }
}
