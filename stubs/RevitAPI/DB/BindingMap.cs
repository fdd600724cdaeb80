// Stand-in for Revit's parameter bindings: binding a definition to categories gives every element of
// those categories, present and to come, a parameter of that definition; a rollback undoes it.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract class Binding { }

    public abstract class ElementBinding : Binding
    {
        protected ElementBinding(CategorySet categories) { Categories = categories; }
        public CategorySet Categories { get; set; }
    }

    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    public class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) : base(categories) { }
    }

    public class BindingMap
    {
        private readonly Document _document;
        private readonly List<KeyValuePair<Definition, Binding>> _bindings = new List<KeyValuePair<Definition, Binding>>();

        internal BindingMap(Document document) { _document = document; }

        public bool Contains(Definition definition) => _bindings.Any(b => b.Key == definition);

        public bool Insert(Definition definition, Binding binding, ForgeTypeId groupTypeId) => Insert(definition, binding);

        public bool Insert(Definition definition, Binding binding)
        {
            if (!(definition is ExternalDefinition) || !(binding is ElementBinding) || Contains(definition)) return false;
            _document.EnsureModifiable();
            var pair = new KeyValuePair<Definition, Binding>(definition, binding);
            _bindings.Add(pair);
            _document.RecordChange(() => _bindings.Remove(pair));
            foreach (var element in _document.AllElements.ToList()) Apply(element, pair);
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(_bindings.ToList());

        /// <summary>Stand-in only: gives a new element the parameters bound to its category.</summary>
        internal void Apply(Element element)
        {
            foreach (var pair in _bindings) Apply(element, pair);
        }

        private void Apply(Element element, KeyValuePair<Definition, Binding> pair)
        {
            var definition = (ExternalDefinition)pair.Key;
            if (element.Category == null || !((ElementBinding)pair.Value).Categories.Contains(element.Category)
                || (pair.Value is TypeBinding) != (element is ElementType) || element.get_Parameter(definition.GUID) != null) return;
            var parameter = element.AddParameter(new Parameter(definition, definition.StorageType));
            _document.RecordChange(() => element.RemoveParameter(parameter));
        }
    }

    public class DefinitionBindingMapIterator
    {
        private readonly List<KeyValuePair<Definition, Binding>> _bindings;
        private int _index = -1;

        internal DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> bindings) { _bindings = bindings; }

        public bool MoveNext() => ++_index < _bindings.Count;
        public Definition Key => _bindings[_index].Key;
        public Binding Current => _bindings[_index].Value;
    }
}
