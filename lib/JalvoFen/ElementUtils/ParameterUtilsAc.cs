using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class ParameterUtilsAc
    {
        public static Parameter GetParameter(Element element, BuiltInParameter parameterId)
        {
            return element?.get_Parameter(parameterId);
        }
    }
}
