using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Utilities;
using JalvoFen.Revit.RAS.Command;
using JalvoFen.Revit.RAS.Forms;
using JalvoFen.Revit.RAS.GlobalParameters;
using JalvoFen.Revit.UnitUtilities;
using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.Revit.RAS.Functions
{
    /// <summary>Spaces split by level, the placement and data-load settings and the data files they point to, and rooms bounded from links.</summary>
    public static class CommonFunctions
    {
        private const string DataLoadConfigurationFile = "DataLoadConfiguration.xml";

        /// <summary>
        /// Splits each space that reaches up past other levels into one space a level: the space keeps
        /// the storey of its own level, and a copy with its name and number is placed on each level up to
        /// its upper limit. Counts the spaces split; cancelled tells that a copy could not be placed.
        /// </summary>
        public static void SpaceDivisionInvokation(Document document, List<Space> spaces, ref int divided, ref bool cancelled)
        {
            var levels = LevelUtils.GetLevelsFromDocument(document);
            foreach (var space in spaces)
            {
                var storeys = levels.Where(l => l.Elevation >= space.Level.Elevation && l.Elevation <= space.UpperLimit.Elevation).ToList();
                if (storeys.Count < 3 || !(space.Location is LocationPoint location)) continue;
                for (var i = 1; i < storeys.Count - 1; i++)
                {
                    try
                    {
                        var copy = document.Create.NewSpace(storeys[i], new UV(location.Point.X, location.Point.Y));
                        copy.Name = space.Name;
                        copy.Number = space.Number + "." + i;
                        copy.UpperLimit = storeys[i + 1];
                    }
                    catch (Autodesk.Revit.Exceptions.ApplicationException)
                    {
                        cancelled = true;
                        return;
                    }
                }
                space.UpperLimit = storeys[1];
                divided++;
            }
        }

        /// <summary>
        /// Gives a room or space placed on its level the placement settings, as their dialog suggests them (4000 mm
        /// and no offsets until saved): the base offset, and as upper limit the level above whose height, with the
        /// offsets, is nearest the default height, with the limit offset; with no level above, its own level and
        /// the default height.
        /// </summary>
        public static void ApplyPlacementSettings(SpatialElement element)
        {
            var settings = ApplicationData.DeserializeXml(typeof(RoomSpaceConfigurationMembers), ConfigurationPlaceRoomSpaceCommand.ConfigurationFile, true)
                as RoomSpaceConfigurationMembers ?? new RoomSpaceConfigurationMembers(0, 0, 4000.0.DUT_MILLIMETERS_ToApi());
            var level = element.Level;
            var upper = LevelUtils.GetLevelsFromDocument(element.Document).Where(l => l.Elevation > level.Elevation)
                .OrderBy(l => Math.Abs(l.Elevation - level.Elevation + settings.LimitOffset - settings.BaseOffset - settings.DefaultHeight)).FirstOrDefault();
            var limitOffset = upper == null ? settings.BaseOffset + settings.DefaultHeight : settings.LimitOffset;
            if (element is Room room) (room.UpperLimit, room.LimitOffset, room.BaseOffset) = (upper ?? level, limitOffset, settings.BaseOffset);
            if (element is Space space) (space.UpperLimit, space.LimitOffset, space.BaseOffset) = (upper ?? level, limitOffset, settings.BaseOffset);
        }

        /// <summary>The saved data-load settings, or null when there are none.</summary>
        public static DataLoadConfigurationFields GetDataLoadConfigurationSettings() =>
            ApplicationData.DeserializeXml(typeof(DataLoadConfigurationFields), DataLoadConfigurationFile, true) as DataLoadConfigurationFields;

        /// <summary>
        /// The data file of rooms or spaces ("room" or "space"): the one the settings name when it is of
        /// that kind, else the first of that kind in the installed library. Cancelled when there is none.
        /// </summary>
        public static bool GetInitialFile(string kind, ref string fileName, ref string folder, ref bool cancel)
        {
            var word = kind == "room" ? RoomSpaceGlobalParameters.wordRooms : RoomSpaceGlobalParameters.wordSpaces;
            bool OfKind(string path) => Path.GetFileName(path).IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0;
            var saved = GetDataLoadConfigurationSettings()?.Path;
            var library = LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent.LibraryLocation);
            var file = File.Exists(saved) && OfKind(saved) ? saved
                : Directory.Exists(library) ? Directory.GetFiles(library, "*.xlsx", SearchOption.AllDirectories).OrderBy(f => f).FirstOrDefault(OfKind) : null;
            cancel = file == null;
            if (cancel) return false;
            fileName = file;
            folder = Path.GetDirectoryName(file);
            return true;
        }

        /// <summary>Whether a room so far, or this room, is bounded by an element of a linked model.</summary>
        public static bool CheckIfRoomBoundingForElementIsSet(List<DocumentInfo> documents, bool alreadyFound, Room room) =>
            alreadyFound || room.GetBoundarySegments(new SpatialElementBoundaryOptions()).SelectMany(loop => loop)
                .Any(segment => room.Document.GetElement(segment.ElementId) == null
                    && documents.Any(d => d.LinkInstance != null && d.Document.GetElement(segment.ElementId) != null));
    }
}
