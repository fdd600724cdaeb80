using System.IO;
using Ac.Mui;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    public static class LocalizedFileNameProvider
    {
        /// <summary>The file of the UI language: a trailing "_X" of the name becomes the language code, as "Tab_2D_EN.png".</summary>
        public static string GetLocalizedFileName(string fileName)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            if (!name.EndsWith("_X")) return fileName;
            return name.Substring(0, name.Length - 1) + Localization.Language.ToUpperInvariant() + Path.GetExtension(fileName);
        }
    }
}
