// Stand-in for Revit's family instances: placed at a point, maybe in a host, and in the space that
// encloses their point.
using System.Linq;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public Element Host { get; internal set; }
        public FamilySymbol Symbol => Document?.GetElement(GetTypeId()) as FamilySymbol;

        public Space Space => Location is LocationPoint point
            ? Document.AllElements.OfType<Space>().FirstOrDefault(s => s.LevelId == LevelId && s.Encloses(point.Point)) : null;

        public Structure.StructuralMaterialType StructuralMaterialType { get; internal set; }

        /// <summary>A hosted instance goes with its host.</summary>
        internal override bool DependsOn(ElementId id) => Host != null && Host.Id == id;
    }
}
