using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Utils
{
    public static class FramingParameterUtils
    {
        /// <summary>The yes/no parameter of a framing member that is built in place.</summary>
        public const string BuildInPlaceParameterName = "Build In Place";

        /// <summary>Writes the text to the element's writable text parameter of that name (null as empty); other elements are left alone.</summary>
        public static void SetParameterValue(Element element, string parameterName, string value)
        {
            var parameter = element.LookupParameter(parameterName);
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String) parameter.Set(value ?? "");
        }
    }
}
