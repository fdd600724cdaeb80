// Stand-in for Revit's Autodesk.Revit.DB.ElementSet: a set of elements without repeats.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ElementSet : IEnumerable
    {
        private readonly List<Element> _elements = new List<Element>();

        public int Size => _elements.Count;
        public bool Insert(Element element)
        {
            if (Contains(element)) return false;
            _elements.Add(element);
            return true;
        }
        public bool Contains(Element element) => _elements.Exists(e => e.Id == element.Id);
        public void Clear() => _elements.Clear();
        public IEnumerator GetEnumerator() => _elements.GetEnumerator();
    }
}
