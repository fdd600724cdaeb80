// Stand-in for Revit's Autodesk.Revit.DB.Material: a material of the model, of a general class such as "Wood" or "Metal".
namespace Autodesk.Revit.DB
{
    public class Material : Element
    {
        public string MaterialClass { get; internal set; } = "";
    }
}
