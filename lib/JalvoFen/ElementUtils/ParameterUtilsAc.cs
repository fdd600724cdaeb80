using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class ParameterUtilsAc
    {
        /// <summary>The element's built-in parameter, or null when it has none.</summary>
        public static Parameter GetParameter(Element element, BuiltInParameter parameter) => element?.get_Parameter(parameter);
    }
}
