using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using Ac.Mui;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    public static class LocalizedFileNameProvider
    {
        /// <summary>The file names (in lower case) of the pictures among this assembly's resources.</summary>
        private static readonly Lazy<HashSet<string>> ShippedFiles = new Lazy<HashSet<string>>(() =>
        {
            var assembly = typeof(LocalizedFileNameProvider).Assembly;
            var files = new HashSet<string>();
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources")))
            {
                var entry = reader.GetEnumerator();
                while (entry.MoveNext()) files.Add(Path.GetFileName((string)entry.Key));
            }
            return files;
        });

        /// <summary>
        /// The file of the UI language: a trailing "_X" of the name becomes the language code, as "Tab_2D_DE.png";
        /// where the language has no such file, the English one ("Tab_2D_EN.png").
        /// </summary>
        public static string GetLocalizedFileName(string fileName)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            if (!name.EndsWith("_X")) return fileName;
            string InLanguage(string language) => name.Substring(0, name.Length - 1) + language.ToUpperInvariant() + Path.GetExtension(fileName);
            var localized = InLanguage(Localization.Language);
            return ShippedFiles.Value.Contains(localized.ToLowerInvariant()) ? localized : InLanguage("en");
        }
    }
}
