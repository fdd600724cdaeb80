using Autodesk.Revit.DB;

namespace JalvoFen.Revit.Extentions.Common.Controls.DataReader
{
    /// <summary>What a column of a data file holds: the spec of its parameter and the unit its numbers are in.</summary>
    public class DataReaderParameterInfo
    {
        public ForgeTypeId parameterType;
        /// <summary>The unit the file gives the numbers in; null when it names none.</summary>
        public ForgeTypeId displayUnitType;
        /// <summary>The spec whose display unit in the document the numbers are read in.</summary>
        public ForgeTypeId unitType;
    }
}
