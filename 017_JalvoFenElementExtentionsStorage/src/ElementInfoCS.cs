using Autodesk.Revit.DB;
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
    }
}
