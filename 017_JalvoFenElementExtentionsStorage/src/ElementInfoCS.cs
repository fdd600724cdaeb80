using Autodesk.Revit.DB;

namespace JalvoFen.ElementExtentions
{
    /// <summary>An element as a row of the element browser shows it.</summary>
    public class ElementInfoCS
    {
        public ElementInfoCS(Element element, bool readInfo)
        {
            Element = element;
            if (readInfo)
            {
                Level = (element.Document?.GetElement(element.LevelId) as Level)?.Name ?? string.Empty;
            }
        }

        public Element Element { get; }

        /// <summary>The name of the element's level; empty when it has none.</summary>
        public string Level { get; }
    }
}
