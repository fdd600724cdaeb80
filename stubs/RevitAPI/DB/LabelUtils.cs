// Stand-in for Revit's Autodesk.Revit.DB.LabelUtils: the user-visible names of built-in values.
namespace Autodesk.Revit.DB
{
    public static class LabelUtils
    {
        public static string GetLabelFor(BuiltInCategory category) => new Category(category).Name;
    }
}
