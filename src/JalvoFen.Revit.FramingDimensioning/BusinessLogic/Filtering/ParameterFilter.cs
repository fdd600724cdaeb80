using System;
using Autodesk.Revit.DB;
using JalvoFen.Common.Filtering.Interfaces;

namespace JalvoFen.Revit.FramingDimensioning.BusinessLogic.Filtering
{
    /// <summary>Filters elements by a parameter of that name: its shown value equals the value, whatever the case.</summary>
    public class ParameterFilter : IFilterBy<Element, Parameter, object>
    {
        public ParameterFilter(string name) { Name = name; }

        public string Name { get; }

        public Parameter GetParameter(Element element) => element.LookupParameter(Name);

        public bool Matches(Element element, object value)
        {
            var parameter = GetParameter(element);
            var shown = parameter?.StorageType == StorageType.String ? parameter.AsString() : parameter?.AsValueString();
            return parameter != null && string.Equals(shown, Convert.ToString(value), StringComparison.OrdinalIgnoreCase);
        }
    }
}
