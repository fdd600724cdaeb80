// Stand-in for Revit's Autodesk.Revit.DB.Reference: what a pick returns, naming an element, or the
// reference of a plane of a family instance.
namespace Autodesk.Revit.DB
{
    public class Reference
    {
        public Reference(Element element) : this(element.Id) { }
        public Reference(ElementId elementId) { ElementId = elementId; }
        public ElementId ElementId { get; }

        /// <summary>Stand-in only: where the geometry that the reference names stands, for the dimensions that measure to it.</summary>
        internal XYZ Position { get; set; }
    }
}
