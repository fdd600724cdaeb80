using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.ElementUtils
{
    /// <summary>The void-spacing (hole-type) families that a folder holds, by name.</summary>
    public static class DirectoryVoidSpacingsExtractor
    {
        /// <summary>
        /// The names, without extension and sorted, of the family files in the folder, less the excluded
        /// names; empty when the folder does not exist.
        /// </summary>
        public static List<string> GetFileNames(string folder, List<string> excludedFiles)
        {
            if (!Directory.Exists(folder))
            {
                return new List<string>();
            }
            return Directory.GetFiles(folder, "*.rfa").Select(Path.GetFileNameWithoutExtension)
                .Where(name => !excludedFiles.Contains(name)).OrderBy(name => name).ToList();
        }

        /// <summary>The suite's folder of void-spacing families in the user's application data.</summary>
        public static string VoidSpacingsFolder => Path.Combine(ApplicationData.Folder, "VoidSpacings");

        /// <summary>The void-spacing families of the suite's folder.</summary>
        public static List<string> GetFileNames()
        {
            return GetFileNames(VoidSpacingsFolder, new List<string>());
        }
    }
}
