// Stand-in for Revit's model curves (area boundary lines among them) and the sketch planes they are drawn on.
namespace Autodesk.Revit.DB
{
    public class ModelCurve : Element
    {
        public Curve GeometryCurve => (Location as LocationCurve)?.Curve;
        public SketchPlane SketchPlane { get; internal set; }
    }

    public class SketchPlane : Element
    {
        public static SketchPlane Create(Document document, ElementId levelId)
        {
            var level = document.GetElement(levelId) as Level ?? throw new Exceptions.ArgumentException("The id is no level.");
            var plane = new SketchPlane { Name = level.Name };
            plane.LevelId = levelId;
            return document.AddNew(plane);
        }
    }
}
