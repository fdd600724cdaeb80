using System.IO;
using Autodesk.Revit.DB;
using JalvoFen.ElementUtils;

namespace JalvoFen.Revit.Extentions.Utilities
{
    /// <summary>The installed library of data files: a folder of metric and one of imperial templates.</summary>
    public static class LibraryUtilities
    {
        public static string GetLibraryName(DisplayUnit unitSystem) => unitSystem == DisplayUnit.METRIC ? "Metric" : "Imperial";

        /// <summary>The configured library folder when it exists, else the one installed with the suite.</summary>
        public static string GetInstalledLibraryLocation(string configuredLocation) =>
            !string.IsNullOrEmpty(configuredLocation) && Directory.Exists(configuredLocation) ? configuredLocation
                : Path.Combine(CurrentComponent.ProgramDataFolder, "Library");
    }
}
