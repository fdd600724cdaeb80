using JalvoFen.ElementExtentions;
using JalvoFen.ElementUtils;

namespace JalvoFen.FloorPanelLayout.Helpers
{
    /// <summary>
    /// Kept in this part, beside DocumentContainer that it takes, since lib may not use a part's type.
    /// </summary>
    public static class HelperUtils
    {
        /// <summary>The folder of the hole-type families: the void-spacing families that part 007's settings keep.</summary>
        public static string GetActiveLocation(DocumentContainer docH)
        {
            return DirectoryVoidSpacingsExtractor.VoidSpacingsFolder;
        }
    }
}
