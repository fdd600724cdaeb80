// Stand-in for Revit's element types and the few element classes that every part meets.
namespace Autodesk.Revit.DB
{
    public class ElementType : Element { }

    public class FamilySymbol : ElementType
    {
        public string FamilyName { get; internal set; } = "";
    }

    public class Level : Element
    {
        public double Elevation { get; internal set; }
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Levels;
    }

    public enum ViewType { Undefined, FloorPlan, CeilingPlan, Elevation, ThreeD, Section, AreaPlan, DrawingSheet, Schedule, EngineeringPlan }

    public class View : Element
    {
        public ViewType ViewType { get; internal set; } = ViewType.FloorPlan;
        /// <summary>The direction towards the viewer.</summary>
        public XYZ ViewDirection { get; internal set; } = XYZ.BasisZ;
        public Level GenLevel => Document?.GetElement(LevelId) as Level;
    }
}
