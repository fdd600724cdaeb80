using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>A rule that dimensions single elements, with the dimension type to use (stored by its name).</summary>
    public class ElementMeasureRule : MeasureRule
    {
        [XmlIgnore]
        public DimensionType DimensionType { get; set; }

        public string DimensionTypeName { get; set; }
    }
}
