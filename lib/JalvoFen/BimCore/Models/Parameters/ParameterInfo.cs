using Autodesk.Revit.DB;

namespace JalvoFen.BimCore.Models.Parameters
{
    /// <summary>A parameter by name and storage type; Virtual marks an entry that is no real parameter.</summary>
    public class ParameterInfo
    {
        public ParameterInfo(string name, StorageType storageType)
        {
            Name = name;
            StorageType = storageType;
        }

        public string Name { get; }
        public StorageType StorageType { get; }
        public bool Virtual { get; set; }
        public string Uid { get; set; }
    }
}
