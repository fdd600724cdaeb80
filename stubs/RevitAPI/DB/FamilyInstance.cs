// Stand-in for Revit's Autodesk.Revit.DB.FamilyInstance: a placed family symbol.
namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol => Document?.GetElement(GetTypeId()) as FamilySymbol;

        public Structure.StructuralMaterialType StructuralMaterialType { get; internal set; }

        public Element Host { get; internal set; }

        /// <summary>A hosted instance goes with its host.</summary>
        internal override bool DependsOn(ElementId id) => Host != null && Host.Id == id;
    }
}
