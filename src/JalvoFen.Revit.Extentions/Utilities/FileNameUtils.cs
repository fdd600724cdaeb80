using System.IO;

namespace JalvoFen.Revit.Extentions.Utilities
{
    public static class FileNameUtils
    {
        /// <summary>A name a file can take: no invalid character, not only blanks, and not empty unless allowed.</summary>
        public static bool IsFileNameValid(string name, bool allowEmpty)
        {
            if (string.IsNullOrEmpty(name)) return allowEmpty;
            return name.Trim().Length > 0 && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
