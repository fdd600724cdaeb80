using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using ExcelDataReader;

namespace JalvoFen.Revit.Extentions.Common.Controls.DataReader
{
    /// <summary>
    /// Reads the suite's data files (Excel workbooks). The first sheet is the table: its first row names
    /// the columns, a unit in brackets after the name ("Area [m²]") giving the unit of the numbers; a
    /// column whose values are all numbers holds numbers. Other sheets are read by name.
    /// </summary>
    public static class DataFileReader
    {
        private static readonly Dictionary<string, (ForgeTypeId Spec, ForgeTypeId Unit)> Units = new Dictionary<string, (ForgeTypeId, ForgeTypeId)>
        {
            ["mm"] = (SpecTypeId.Length, UnitTypeId.Millimeters),
            ["m"] = (SpecTypeId.Length, UnitTypeId.Meters),
            ["ft"] = (SpecTypeId.Length, UnitTypeId.Feet),
            ["m²"] = (SpecTypeId.Area, UnitTypeId.SquareMeters),
            ["m2"] = (SpecTypeId.Area, UnitTypeId.SquareMeters),
            ["ft²"] = (SpecTypeId.Area, UnitTypeId.SquareFeet),
            ["m³"] = (SpecTypeId.Volume, UnitTypeId.CubicMeters),
            ["m3"] = (SpecTypeId.Volume, UnitTypeId.CubicMeters),
            ["L/s"] = (SpecTypeId.AirFlow, UnitTypeId.LitersPerSecond),
            ["CFM"] = (SpecTypeId.AirFlow, UnitTypeId.CubicFeetPerMinute),
            ["L/s·m²"] = (SpecTypeId.AirFlowDensity, UnitTypeId.LitersPerSecondSquareMeter),
        };

        /// <summary>The table of the file's first sheet, with what each column holds.</summary>
        public static DataTable ReadTable(string path, out Dictionary<string, DataReaderParameterInfo> columns)
        {
            var rows = ReadSheet(path, null);
            var table = new DataTable(Path.GetFileNameWithoutExtension(path));
            columns = new Dictionary<string, DataReaderParameterInfo>();
            if (rows.Count == 0) return table;
            var headers = rows[0].Select(h => Convert.ToString(h, CultureInfo.InvariantCulture)?.Trim() ?? string.Empty).ToList();
            var data = rows.Skip(1).Where(r => r.Any(v => v != null && !(v is string s && s.Length == 0))).ToList();
            for (var i = 0; i < headers.Count; i++)
            {
                if (headers[i].Length == 0) continue;
                var bracket = headers[i].IndexOf('[');
                var name = bracket > 0 ? headers[i].Substring(0, bracket).Trim() : headers[i];
                var unit = bracket > 0 ? headers[i].Substring(bracket + 1).TrimEnd(']').Trim() : null;
                var numeric = data.Count > 0 && data.All(r => i >= r.Length || r[i] == null || r[i] is double);
                var info = new DataReaderParameterInfo { parameterType = numeric ? SpecTypeId.Number : SpecTypeId.String.Text };
                if (numeric && unit != null && Units.TryGetValue(unit, out var known))
                {
                    info.parameterType = info.unitType = known.Spec;
                    info.displayUnitType = known.Unit;
                }
                table.Columns.Add(name, numeric ? typeof(double) : typeof(string));
                columns[name] = info;
            }
            foreach (var values in data)
            {
                var row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    var index = headers.FindIndex(h => h == column.ColumnName || h.StartsWith(column.ColumnName + " ["));
                    var value = index < values.Length ? values[index] : null;
                    row[column] = value == null ? DBNull.Value : column.DataType == typeof(string) ? Convert.ToString(value, CultureInfo.InvariantCulture) : value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>The rows of the sheet of that name, or of the first sheet when the name is null; empty when there is none.</summary>
        public static List<object[]> ReadSheet(string path, string sheetName)
        {
            var rows = new List<object[]>();
            using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    if (sheetName != null && reader.Name != sheetName) continue;
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                    break;
                } while (reader.NextResult());
            }
            return rows;
        }
    }
}
