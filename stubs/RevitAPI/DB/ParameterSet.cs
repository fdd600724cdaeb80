// Stand-in for Revit's Autodesk.Revit.DB.ParameterSet: the parameters of an element, enumerated as objects.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> _parameters;

        internal ParameterSet(IEnumerable<Parameter> parameters) { _parameters = new List<Parameter>(parameters); }

        public IEnumerator GetEnumerator() => _parameters.GetEnumerator();
    }
}
