using System;
using System.IO;
using System.Xml.Serialization;

namespace JalvoFen.Utilities.AppDomainUtils
{
    /// <summary>The folders of the tool in the user's application data, and settings objects kept there as XML files.</summary>
    public static class ApplicationData
    {
        private const string ToolFolderName = "JalvoFen";

        public static string GetToolNameFolderName() => ToolFolderName;

        public static string GetFolderNameInFolder(string name, string parentFolder) => Path.Combine(parentFolder, name);

        public static string GetApplicationDataAndToolFolder() =>
            GetFolderNameInFolder(GetToolNameFolderName(), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

        public static void SerializeXml(object data, string fileName)
        {
            var path = Path.Combine(GetApplicationDataAndToolFolder(), fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = new StreamWriter(path))
            {
                new XmlSerializer(data.GetType()).Serialize(writer, data);
            }
        }

        /// <summary>The object read from the file; null when there is no such file.</summary>
        public static object DeserializeXml(Type type, string fileName)
        {
            var path = Path.Combine(GetApplicationDataAndToolFolder(), fileName);
            if (!File.Exists(path))
            {
                return null;
            }
            using (var reader = new StreamReader(path))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
