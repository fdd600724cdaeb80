using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Common.Controls;
using JalvoFen.Revit.Extentions.Common.Controls.DataReader;
using JalvoFen.Revit.RAS.GlobalParameters;

namespace JalvoFen.Revit.RAS.Forms
{
    /// <summary>Rooms by their HVAC id, and spaces placed for rooms, with the placement settings: from a data file of spaces or from the rooms themselves.</summary>
    public static class CommonFunctions
    {
        /// <summary>Copies the selected rows of the reader with their HVAC id left empty.</summary>
        public static void DuplicateWithoutHvacId(DataReaderControl dataReader, DisplayUnit unitSystem)
        {
            var column = HvacIdColumn(GlobalParameters.GlobalParameters.GetParameterMappingData(unitSystem));
            foreach (var copy in dataReader.bidBrowser.CopySelectedRows())
                if (copy.Table.Columns.Contains(column)) copy[column] = DBNull.Value;
        }

        /// <summary>Adds the rooms of the document (only the placed ones when asked) that have an HVAC id, by that id.</summary>
        public static void ExtractExistingRooms(Document document, Dictionary<string, List<Room>> roomsByHvacId, bool placedOnly, ParametersMappingData mapping)
        {
            var rooms = new FilteredElementCollector(document).WherePasses(new RoomFilter()).Where(r => !placedOnly || r.Location != null).ToList();
            ExtractRoomsWithHvacId(ref roomsByHvacId, rooms, mapping, true);
        }

        /// <summary>Adds the rooms among the elements by their HVAC id; those without one too, under "", unless skipEmpty.</summary>
        public static void ExtractRoomsWithHvacId(ref Dictionary<string, List<Room>> roomsByHvacId, List<Element> elements, ParametersMappingData mapping, bool skipEmpty)
        {
            foreach (var room in elements.OfType<Room>())
            {
                var id = HvacId(room, mapping);
                if (skipEmpty && string.IsNullOrEmpty(id)) continue;
                if (!roomsByHvacId.TryGetValue(id ?? string.Empty, out var rooms)) roomsByHvacId[id ?? string.Empty] = rooms = new List<Room>();
                rooms.Add(room);
            }
        }

        /// <summary>
        /// Places, for each room, a space from the row of the data file of spaces (fileName, else the first
        /// such file in the folder) with the room's HVAC id, and writes the row into it. breakAll tells
        /// that no row matched any room, so the spaces should be placed from the rooms instead.
        /// </summary>
        public static bool PlaceSpacesByRoomFromModifyForm(UIApplication uiApp, List<Element> rooms, string fileName, string folder, ref bool breakAll)
        {
            var path = File.Exists(fileName) ? fileName : Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xlsx").OrderBy(f => f)
                .FirstOrDefault(f => Path.GetFileName(f).IndexOf(RoomSpaceGlobalParameters.wordSpaces, StringComparison.OrdinalIgnoreCase) >= 0) : null;
            breakAll = true;
            if (path == null) return false;
            ParametersMappingData mapping = null;
            GlobalParameters.GlobalParameters.ReadFileForParameterMapingData(path, ref mapping);
            var table = DataFileReader.ReadTable(path, out var columns);
            var idColumn = HvacIdColumn(mapping);
            if (!table.Columns.Contains(idColumn)) return false;
            var created = false;
            foreach (var room in rooms.OfType<Room>())
            {
                var id = HvacId(room, mapping);
                var row = table.Rows.Cast<DataRow>().FirstOrDefault(r => !string.IsNullOrEmpty(id) && Convert.ToString(r[idColumn]) == id);
                if (row == null || room.Level == null) continue;
                breakAll = false;
                var point = ((LocationPoint)room.Location).Point;
                var space = uiApp.ActiveUIDocument.Document.Create.NewSpace(room.Level, new UV(point.X, point.Y));
                Functions.CommonFunctions.ApplyPlacementSettings(space);
                foreach (DataColumn column in table.Columns)
                {
                    var parameter = ParametersMappingData.GetParameterByMappingData(space, mapping, column.ColumnName);
                    if (parameter == null || parameter.IsReadOnly || row[column] == DBNull.Value) continue;
                    if (parameter.StorageType == StorageType.String) parameter.Set(Convert.ToString(row[column]));
                    else if (parameter.StorageType == StorageType.Double && row[column] is double number)
                        parameter.Set(columns[column.ColumnName].displayUnitType != null ? UnitUtils.ConvertToInternalUnits(number, columns[column.ColumnName].displayUnitType) : number);
                }
                created = true;
            }
            return created;
        }

        /// <summary>
        /// Places a space at the room's point, with its name and number, unless a space of one of the
        /// documents already encloses that point or the user cancelled the progress; logs what it did.
        /// Returns the count of spaces placed.
        /// </summary>
        public static int PlaceSpaceForRoom(UIApplication uiApp, int count, Room room, List<DocumentInfo> documents)
        {
            ProgressUtilities.ShowProgress(room.Number + " " + room.Name);
            if (ProgressUtilities.Cancelled) return count;
            if (!(room.Location is LocationPoint location) || room.Level == null)
            {
                LoggerByDataTable.Log(room, Ac.Mui.Localization.GetString("messageRoomNotPlaced"), true);
                return count;
            }
            if (documents.Any(d => new FilteredElementCollector(d.Document).OfClass(typeof(Space)).Cast<Space>()
                .Any(s => s.Level?.Elevation == room.Level.Elevation && Encloses(s, location.Point))))
            {
                LoggerByDataTable.Log(room, Ac.Mui.Localization.GetString("messageRoomHasSpace"), false);
                return count;
            }
            var space = uiApp.ActiveUIDocument.Document.Create.NewSpace(room.Level, new UV(location.Point.X, location.Point.Y));
            Functions.CommonFunctions.ApplyPlacementSettings(space);
            space.Name = room.Name;
            space.Number = room.Number;
            LoggerByDataTable.Log(space, Ac.Mui.Localization.GetString("messageSpacePlaced"), false);
            return count + 1;
        }

        private static bool Encloses(Space space, XYZ point)
        {
            var box = space.get_BoundingBox(null);
            return box != null && point.X >= box.Min.X && point.X <= box.Max.X && point.Y >= box.Min.Y && point.Y <= box.Max.Y;
        }

        private static string HvacIdColumn(ParametersMappingData mapping) =>
            mapping?.GetParameterMapedDataByToolTipName(RoomSpaceGlobalParameters.parameterName_HVACId)?.Name ?? RoomSpaceGlobalParameters.parameterName_HVACId;

        private static string HvacId(Element room, ParametersMappingData mapping) =>
            ParametersMappingData.GetParameterByMappingData(room, mapping, HvacIdColumn(mapping))?.AsString();
    }
}
