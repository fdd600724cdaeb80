using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.RAS.GlobalParameters
{
    /// <summary>Which parameter each column of a data file stands for, found by column name or by the parameter's usual name (its tooltip).</summary>
    public class ParametersMappingData
    {
        public List<ParameterMapedData> Items { get; } = new List<ParameterMapedData>();

        public bool ContainsByColumnName(string columnName) => GetParameterMapedDataByColumnName(columnName) != null;
        public ParameterMapedData GetParameterMapedDataByColumnName(string columnName) => Items.FirstOrDefault(i => i.Name == columnName);
        public bool ContainsByToolTipName(string toolTipName) => GetParameterMapedDataByToolTipName(toolTipName) != null;
        public ParameterMapedData GetParameterMapedDataByToolTipName(string toolTipName) => Items.FirstOrDefault(i => i.ToolTipName == toolTipName);

        /// <summary>The element's parameter of the column of that name: as the mapping says, else by the name.</summary>
        public static Parameter GetParameterByMappingData(Element element, ParametersMappingData mapping, string columnName) =>
            mapping != null && mapping.ContainsByColumnName(columnName)
                ? mapping.GetParameterMapedDataByColumnName(columnName).GetParameterByMappingData(element)
                : element.LookupParameter(columnName);
    }
}
