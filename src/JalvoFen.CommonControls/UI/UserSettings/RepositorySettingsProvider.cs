using System.IO;
using System.Xml.Serialization;
using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.CommonControls.UI.UserSettings
{
    /// <summary>
    /// Reads and writes the repository settings file of a directory (the tool's application-data folder when
    /// the directory is empty); a missing file reads as settings with no folders.
    /// </summary>
    public class RepositorySettingsProvider
    {
        private const string FileName = "RepositoryPaths.xml";
        private readonly string _filePath;

        public RepositorySettingsProvider(string directory)
        {
            _filePath = Path.Combine(string.IsNullOrEmpty(directory) ? ApplicationData.GetApplicationDataAndToolFolder() : directory, FileName);
        }

        public RepositorySettings Load()
        {
            if (!File.Exists(_filePath)) return new RepositorySettings();
            using (var stream = File.OpenRead(_filePath)) return (RepositorySettings)new XmlSerializer(typeof(RepositorySettings)).Deserialize(stream);
        }

        public void Save(RepositorySettings settings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            using (var stream = File.Create(_filePath)) new XmlSerializer(typeof(RepositorySettings)).Serialize(stream, settings);
        }
    }
}
