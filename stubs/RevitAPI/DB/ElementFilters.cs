// Stand-in for Revit's level and bounding-box element filters.
namespace Autodesk.Revit.DB
{
    public class ElementLevelFilter : ElementFilter
    {
        private readonly ElementId _levelId;
        public ElementLevelFilter(ElementId levelId) { _levelId = levelId; }
        public override bool PassesFilter(Element element) => element.LevelId == _levelId;
    }

    public class BoundingBoxIntersectsFilter : ElementFilter
    {
        private readonly Outline _outline;
        public BoundingBoxIntersectsFilter(Outline outline) { _outline = outline; }

        public override bool PassesFilter(Element element)
        {
            var box = element.get_BoundingBox(null);
            return box != null && _outline.Intersects(new Outline(box.Min, box.Max), 1e-9);
        }
    }
}
