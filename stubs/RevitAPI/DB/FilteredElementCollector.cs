// Stand-in for Revit's FilteredElementCollector and element filters: queries over the in-memory document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }

    public class ElementClassFilter : ElementFilter
    {
        private readonly Type _type;
        public ElementClassFilter(Type type) { _type = type; }
        public override bool PassesFilter(Element element) => _type.IsInstanceOfType(element);
    }

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly ElementId _categoryId;
        public ElementCategoryFilter(BuiltInCategory category) : this(new ElementId(category)) { }
        public ElementCategoryFilter(ElementId categoryId) { _categoryId = categoryId; }
        public override bool PassesFilter(Element element) => element.Category?.Id == _categoryId;
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document _document;
        private readonly List<Func<Element, bool>> _filters = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document) { _document = document; }

        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.PassesFilter);
        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));
        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));
        public FilteredElementCollector OfCategoryId(ElementId categoryId) => WherePasses(new ElementCategoryFilter(categoryId));
        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !(e is ElementType));

        private FilteredElementCollector Where(Func<Element, bool> filter)
        {
            _filters.Add(filter);
            return this;
        }

        public IList<Element> ToElements() => this.ToList();

        public IEnumerator<Element> GetEnumerator() =>
            _document.AllElements.Where(e => _filters.All(f => f(e))).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
