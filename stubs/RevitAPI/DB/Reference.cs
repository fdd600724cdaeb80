// Stand-in for Revit's Autodesk.Revit.DB.Reference: what a pick returns, naming an element.
namespace Autodesk.Revit.DB
{
    public class Reference
    {
        public Reference(Element element) : this(element.Id) { }
        public Reference(ElementId elementId) { ElementId = elementId; }
        public ElementId ElementId { get; }
        public XYZ GlobalPoint { get; set; }
    }
}
