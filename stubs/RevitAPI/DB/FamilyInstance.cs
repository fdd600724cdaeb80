// Stand-in for Revit's Autodesk.Revit.DB.FamilyInstance: a placed family symbol.
namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element { }
}
