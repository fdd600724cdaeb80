using JalvoFen.ElementExtentions;
using JalvoFen.ElementUtils;

namespace JalvoFen.FloorPanelLayout.Helpers
{
    /// <summary>
    /// Kept in this assembly, beside DocumentContainer that it takes.
    /// </summary>
    public static class HelperUtils
    {
        /// <summary>The folder of the hole-type families: the void-spacing families that the smart floors settings keep.</summary>
        public static string GetActiveLocation(DocumentContainer docH)
        {
            return DirectoryVoidSpacingsExtractor.VoidSpacingsFolder;
        }
    }
}
