using System;
using System.IO;
using System.Xml.Serialization;

namespace JalvoFen.Utilities.AppDomainUtils
{
    /// <summary>The folders of the tool in the user's application data, and its settings files there, written and read as XML.</summary>
    public static class ApplicationData
    {
        private const string ToolFolderName = "JalvoFen";

        public static string GetToolNameFolderName() => ToolFolderName;

        public static string GetFolderNameInFolder(string name, string parentFolder) => Path.Combine(parentFolder, name);

        public static string GetApplicationDataAndToolFolder() =>
            GetFolderNameInFolder(GetToolNameFolderName(), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

        public static string Folder { get; set; } = GetApplicationDataAndToolFolder();

        public static string GetFilePath(string fileName) => Path.Combine(Folder, fileName ?? string.Empty);

        /// <summary>The object read from the file; null when there is no such file, and throws when it is unreadable.</summary>
        public static object DeserializeXml(Type type, string fileName) =>
            File.Exists(GetFilePath(fileName)) ? DeserializeXmlFromPath(type, GetFilePath(fileName), false) : null;

        /// <summary>The object read from the file; when silent, null instead of an exception.</summary>
        public static object DeserializeXml(Type type, string fileName, bool silent) => DeserializeXmlFromPath(type, GetFilePath(fileName), silent);

        public static object DeserializeXmlFromPath(Type type, string path, bool silent)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                    return new XmlSerializer(type).Deserialize(stream);
            }
            catch (Exception) when (silent)
            {
                return null;
            }
        }

        public static void SerializeXml(object value, string fileName)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            Directory.CreateDirectory(Folder);
            using (var stream = File.Create(GetFilePath(fileName)))
                new XmlSerializer(value.GetType()).Serialize(stream, value);
        }
    }
}
