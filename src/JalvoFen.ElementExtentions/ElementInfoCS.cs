using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

namespace JalvoFen.ElementExtentions
{
    /// <summary>
    /// An element as the element browser shows it; with spatial info, the name of its level and the number
    /// of the space it is in.
    /// </summary>
    public class ElementInfoCS
    {
        public ElementInfoCS(Element element, bool withSpatialInfo)
        {
            Element = element;
            if (withSpatialInfo)
            {
                SpaceNumber = (element as Space ?? (element as FamilyInstance)?.Space)?.Number ?? string.Empty;
                Level = (element.Document?.GetElement(element.LevelId) as Level)?.Name ?? string.Empty;
            }
        }

        public Element Element { get; }
        public string SpaceNumber { get; } = string.Empty;

        /// <summary>The name of the element's level; empty when it has none.</summary>
        public string Level { get; } = string.Empty;

        /// <summary>The row's floor: the floor itself, or for a room the floor on its level that covers the room's point.</summary>
        public Floor Floor => Element as Floor ?? (Element is Room room ? Others<Floor>().FirstOrDefault(floor => Covers(floor, room)) : null);

        /// <summary>The row's room: the room itself, or for a floor the room on its level whose point it covers.</summary>
        public Room Room => Element as Room ?? (Element is Floor floor ? Others<Room>().FirstOrDefault(room => Covers(floor, room)) : null);

        private IEnumerable<T> Others<T>() where T : Element =>
            new FilteredElementCollector(Element.Document).OfClass(typeof(T)).OfType<T>().Where(e => e.LevelId == Element.LevelId);

        private static bool Covers(Floor floor, Room room)
        {
            var box = floor.get_BoundingBox(null);
            return box != null && room.Location is LocationPoint point && point.Point.X >= box.Min.X && point.Point.X <= box.Max.X
                && point.Point.Y >= box.Min.Y && point.Point.Y <= box.Max.Y;
        }
    }
}
