using Autodesk.Revit.DB;
using JalvoFen.BimCore.Enums;

namespace JalvoFen.BimCore.Models.Parameters
{
    /// <summary>One parameter as parameter pickers and lists show it, identified by its Uid.</summary>
    public class ParamInfo
    {
        public ParamInfo()
        {
        }

        public ParamInfo(string uid, string name)
        {
            Uid = uid;
            Name = name;
        }

        public string Uid { get; set; }
        public string Name { get; set; }
        public ParameterSource Source { get; set; }
        public StorageType ParamStorageType { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
