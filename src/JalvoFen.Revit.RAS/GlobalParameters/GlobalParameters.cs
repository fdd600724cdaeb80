using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Common.Controls.DataReader;
using JalvoFen.Revit.Extentions.Utilities;

namespace JalvoFen.Revit.RAS.GlobalParameters
{
    /// <summary>
    /// The data-file workflow's setup: the column-to-parameter mapping a data file carries on its sheet
    /// "Mapping" (Column, Parameter, BuiltInParameter), and the installed library of data files.
    /// </summary>
    public static class GlobalParameters
    {
        private const string MappingSheet = "Mapping";

        /// <summary>Reads the mapping of the data file; leaves the given one when the file has none.</summary>
        public static void ReadFileForParameterMapingData(string filePath, ref ParametersMappingData parameterMappingData)
        {
            var rows = DataFileReader.ReadSheet(filePath, MappingSheet).Skip(1).Where(r => r.Length > 1 && r[0] != null).ToList();
            if (rows.Count == 0) return;
            var mapping = new ParametersMappingData();
            foreach (var row in rows)
                mapping.Items.Add(new ParameterMapedData
                {
                    Name = Convert.ToString(row[0]),
                    ToolTipName = Convert.ToString(row[1] ?? row[0]),
                    builtInParameter = row.Length > 2 && Enum.TryParse(Convert.ToString(row[2]), out BuiltInParameter id) ? id : BuiltInParameter.INVALID,
                });
            parameterMappingData = mapping;
        }

        /// <summary>The data-file workflows need the installed library of data files.</summary>
        public static bool CheckIfCurrentRegionIsSupported() =>
            Directory.Exists(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent.LibraryLocation));

        /// <summary>The mapping of the first data file of the unit system's library that carries one; null when none does.</summary>
        public static ParametersMappingData GetParameterMappingData(DisplayUnit unitSystem)
        {
            var folder = Path.Combine(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent.LibraryLocation),
                LibraryUtilities.GetLibraryName(unitSystem));
            ParametersMappingData mapping = null;
            if (Directory.Exists(folder))
                foreach (var file in Directory.GetFiles(folder, "*.xlsx").OrderBy(f => f))
                    if (mapping == null) ReadFileForParameterMapingData(file, ref mapping);
            return mapping;
        }
    }
}
