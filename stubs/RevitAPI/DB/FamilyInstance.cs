// Stand-in for Revit's Autodesk.Revit.DB.FamilyInstance: a placed family symbol.
namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol => Document?.GetElement(GetTypeId()) as FamilySymbol;
    }
}
