using System;
using System.IO;
using System.Xml.Serialization;

namespace JalvoFen.Utilities.AppDomainUtils
{
    /// <summary>Settings objects kept as XML files in the user's application-data folder of the suite.</summary>
    public static class ApplicationData
    {
        public static string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "JalvoFen");

        public static void SerializeXml(object data, string fileName)
        {
            var path = Path.Combine(Folder, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = new StreamWriter(path))
            {
                new XmlSerializer(data.GetType()).Serialize(writer, data);
            }
        }

        /// <summary>The object read from the file; null when there is no such file.</summary>
        public static object DeserializeXml(Type type, string fileName)
        {
            var path = Path.Combine(Folder, fileName);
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
