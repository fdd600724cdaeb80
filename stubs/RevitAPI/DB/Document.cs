// Stand-in for Revit's Autodesk.Revit.DB.Document: an in-memory model of elements with ids. Every change
// made inside a transaction is journalled so that a rollback undoes it; a change outside one is refused.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly SortedDictionary<long, Element> _elements = new SortedDictionary<long, Element>();
        private readonly List<Action> _journal = new List<Action>();
        private readonly Stack<ITransactionScope> _scopes = new Stack<ITransactionScope>();
        private long _nextId = 100000;

        public Document(string title = "Project1")
        {
            Title = title;
            Settings = new Settings(this);
        }

        public string Title { get; set; }
        public bool IsFamilyDocument { get; set; }
        public bool IsModifiable => _scopes.Count > 0;
        public Settings Settings { get; }
        public View ActiveView { get; set; }

        /// <summary>Stand-in only: the host and tests build the model through this; no transaction needed.</summary>
        public T AddElement<T>(T element, long id = 0) where T : Element
        {
            if (id == 0) id = _nextId++;
            else _nextId = Math.Max(_nextId, id + 1);
            element.Attach(this, new ElementId(id));
            _elements[id] = element;
            return element;
        }

        /// <summary>Used by the creation methods of the stand-in: needs an open transaction, undone by rollback.</summary>
        internal T AddNew<T>(T element) where T : Element
        {
            EnsureModifiable();
            AddElement(element);
            var id = element.Id.Value;
            _journal.Add(() => _elements.Remove(id));
            return element;
        }

        internal void RecordChange(Action undo)
        {
            EnsureModifiable();
            _journal.Add(undo);
        }

        internal void EnsureModifiable()
        {
            if (!IsModifiable) throw new Exceptions.ModificationOutsideTransactionException();
        }

        public IEnumerable<Element> AllElements => _elements.Values;

        public Element GetElement(ElementId id) =>
            id != null && _elements.TryGetValue(id.Value, out var element) ? element : null;

        public Element GetElement(string uniqueId) => _elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);

        public Element GetElement(Reference reference) => reference == null ? null : GetElement(reference.ElementId);

        public ICollection<ElementId> Delete(ElementId id)
        {
            var element = GetElement(id) ?? throw new Exceptions.ArgumentException("The element does not exist in the document.");
            EnsureModifiable();
            var deleted = new List<ElementId>();
            foreach (var dependent in _elements.Values.Where(e => e.DependsOn(id)).ToList())
                deleted.AddRange(Delete(dependent.Id));
            _elements.Remove(id.Value);
            _journal.Add(() => _elements[id.Value] = element);
            deleted.Add(id);
            return deleted;
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> ids) =>
            ids.ToList().Where(i => GetElement(i) != null).SelectMany(Delete).ToList();

        public void Regenerate() { }

        // Transactions: each open scope remembers where the journal stood when it started.
        internal interface ITransactionScope { int Mark { get; } void PostFailure(FailureMessage message); }

        internal void Open(ITransactionScope scope)
        {
            if (scope is Transaction && _scopes.Count > 0)
                throw new Exceptions.InvalidOperationException("A transaction is already open in the document.");
            if (!(scope is Transaction) && _scopes.Count == 0)
                throw new Exceptions.InvalidOperationException("A sub-transaction needs an open transaction.");
            _scopes.Push(scope);
        }

        internal int JournalCount => _journal.Count;

        internal void Close(ITransactionScope scope, bool rollBack)
        {
            if (_scopes.Count == 0 || _scopes.Peek() != scope)
                throw new Exceptions.InvalidOperationException("Only the innermost open transaction can be finished.");
            _scopes.Pop();
            if (rollBack)
            {
                for (var i = _journal.Count - 1; i >= scope.Mark; i--) _journal[i]();
                _journal.RemoveRange(scope.Mark, _journal.Count - scope.Mark);
            }
            if (_scopes.Count == 0) _journal.Clear();
        }

        public FailureMessageKey PostFailure(FailureMessage message)
        {
            EnsureModifiable();
            _scopes.Last().PostFailure(message);
            return new FailureMessageKey();
        }

        public DisplayUnit DisplayUnitSystem { get; internal set; } = DisplayUnit.METRIC;

        private Units _units;
        public Units GetUnits() => _units ?? (_units = new Units(DisplayUnitSystem == DisplayUnit.METRIC ? UnitSystem.Metric : UnitSystem.Imperial));

        public PhaseArray Phases => new PhaseArray(_elements.Values.OfType<Phase>());

        private Creation.Document _create;
        public Creation.Document Create => _create ?? (_create = new Creation.Document(this));

        private BindingMap _bindings;
        public BindingMap ParameterBindings => _bindings ?? (_bindings = new BindingMap(this));

        public ApplicationServices.Application Application { get; } = new ApplicationServices.Application();

        /// <summary>Stand-in only: the session that shows the document, so that a new UIDocument knows it.</summary>
        internal UI.UIApplication UIApplication { get; set; }
    }

    public class FailureMessageKey { }

    public class Settings
    {
        internal Settings(Document document) { Categories = new Categories(document); }
        public Categories Categories { get; }
    }
}
