using Autodesk.Revit.DB;

namespace JalvoFen.Revit.Extentions.Common.Controls.Modify2
{
    /// <summary>A column of the element browser: the parameter's label and storage type, and its built-in id (0 for none: found by label).</summary>
    public class ParameterInfo
    {
        public ParameterInfo() { }

        public ParameterInfo(string name, StorageType storageType)
        {
            Name = name;
            StorageType = storageType;
        }

        public string Name { get; set; }
        public StorageType StorageType { get; set; }
        public long ParameterId { get; set; }

        public Parameter Of(Element element) =>
            ParameterId != 0 ? element.get_Parameter((BuiltInParameter)ParameterId) : element.LookupParameter(Name);
    }
}
