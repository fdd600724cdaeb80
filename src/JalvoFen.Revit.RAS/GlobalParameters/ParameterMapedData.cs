using Autodesk.Revit.DB;

namespace JalvoFen.Revit.RAS.GlobalParameters
{
    /// <summary>One mapped column: its name, the usual name of its parameter, and the built-in parameter it is (INVALID for a parameter found by the column name).</summary>
    public class ParameterMapedData
    {
        public string Name { get; set; }
        public string ToolTipName { get; set; }
        public BuiltInParameter builtInParameter { get; set; } = BuiltInParameter.INVALID;

        public Parameter GetParameterByMappingData(Element element) =>
            builtInParameter != BuiltInParameter.INVALID ? element.get_Parameter(builtInParameter) : element.LookupParameter(Name);
    }
}
