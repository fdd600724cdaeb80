using System.IO;

namespace JalvoFen.CommonControls.Services
{
    public static class InputOutputUtilities
    {
        /// <summary>False for an empty path as for a missing folder.</summary>
        public static bool DirectoryExists(string path) => !string.IsNullOrWhiteSpace(path) && Directory.Exists(path);
    }
}
