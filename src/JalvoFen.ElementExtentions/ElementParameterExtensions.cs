using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementExtentions
{
    public static class ElementParameterExtensions
    {
        /// <summary>All parameters of the element.</summary>
        public static IEnumerable<Parameter> ParametersSet(this Element element) => element.Parameters.Cast<Parameter>();

        /// <summary>The element's first parameter of that name, or null.</summary>
        public static Parameter GetParameter(this Element element, string name) => element.LookupParameter(name);
    }
}
