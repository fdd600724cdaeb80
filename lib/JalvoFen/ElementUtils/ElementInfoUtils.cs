using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class ElementInfoUtils
    {
        /// <summary>"Family: Type" of a family instance, with its category first when asked; empty for elements of no family.</summary>
        public static string GetFamilyAndTypeName(Element element, bool withCategory)
        {
            var symbol = (element as FamilyInstance)?.Symbol;
            if (symbol == null)
            {
                return string.Empty;
            }
            var name = symbol.FamilyName + ": " + symbol.Name;
            return withCategory && element.Category != null ? element.Category.Name + ": " + name : name;
        }
    }
}
