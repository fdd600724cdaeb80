using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model;

namespace JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories
{
    /// <summary>The dimensioning configurations of a folder, one XML file each, named after the configuration.</summary>
    public class DimensionConfigurationRepository
    {
        private readonly string _folder;

        public DimensionConfigurationRepository(string folder) { _folder = folder; }

        public List<string> GetNames() => Directory.Exists(_folder)
            ? Directory.GetFiles(_folder, "*.xml").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToList()
            : new List<string>();

        /// <summary>The configuration of that name; an empty one when there is no such file.</summary>
        public DimensionConfiguration Load(string name)
        {
            var path = PathOf(name);
            if (!File.Exists(path)) return new DimensionConfiguration();
            using (var stream = File.OpenRead(path)) return (DimensionConfiguration)new XmlSerializer(typeof(DimensionConfiguration)).Deserialize(stream);
        }

        public void Save(string name, DimensionConfiguration configuration)
        {
            Directory.CreateDirectory(_folder);
            using (var stream = File.Create(PathOf(name))) new XmlSerializer(typeof(DimensionConfiguration)).Serialize(stream, configuration);
        }

        private string PathOf(string name) => Path.Combine(_folder, name + ".xml");
    }
}
