// Stand-in for Revit's Autodesk.Revit.DB.Element: an element of the in-memory document, with its
// parameters and extensible-storage entities. Changes go through the document's journal.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public class Element
    {
        private string _name = "";
        private Category _category;
        private ElementId _typeId = ElementId.InvalidElementId;
        private ElementId _levelId = ElementId.InvalidElementId;
        private readonly List<Parameter> _parameters = new List<Parameter>();
        private readonly Dictionary<Guid, Entity> _entities = new Dictionary<Guid, Entity>();

        public Element() { }

        public Document Document { get; private set; }
        public ElementId Id { get; private set; } = ElementId.InvalidElementId;
        public string UniqueId { get; private set; }
        public bool IsValidObject => Document != null && Document.GetElement(Id) == this;

        /// <summary>The category a new element of this class gets in the model.</summary>
        protected virtual BuiltInCategory DefaultCategory => BuiltInCategory.INVALID;

        internal void Attach(Document document, ElementId id)
        {
            Document = document;
            Id = id;
            UniqueId = UniqueId ?? Guid.NewGuid().ToString();
            if (_category == null && DefaultCategory != BuiltInCategory.INVALID)
                _category = document.Settings.Categories.get_Item(DefaultCategory);
        }

        /// <summary>Records an undo step for a change, refusing it outside a transaction.</summary>
        protected internal void Change(Action undo)
        {
            if (Document != null) Document.RecordChange(undo);
        }

        public virtual string Name
        {
            get => _name;
            set { var old = _name; Change(() => _name = old); _name = value; }
        }

        public Category Category
        {
            get => _category;
            set { var old = _category; Change(() => _category = old); _category = value; }
        }

        public ElementId LevelId
        {
            get => _levelId;
            set { var old = _levelId; Change(() => _levelId = old); _levelId = value; }
        }

        public Location Location { get; set; }

        public ElementId GetTypeId() => _typeId;

        public ElementId ChangeTypeId(ElementId typeId)
        {
            var old = _typeId;
            Change(() => _typeId = old);
            _typeId = typeId;
            return Id;
        }

        /// <summary>Stand-in only: the elements that must go with this one when it is deleted.</summary>
        internal virtual bool DependsOn(ElementId id) => false;

        // Parameters
        public ParameterSet Parameters => new ParameterSet(_parameters);

        /// <summary>Stand-in only: the host and tests give an element its parameters.</summary>
        public Parameter AddParameter(Parameter parameter)
        {
            parameter.Element = this;
            _parameters.Add(parameter);
            return parameter;
        }

        public Parameter LookupParameter(string name) => _parameters.FirstOrDefault(p => p.Definition.Name == name);

        public IList<Parameter> GetParameters(string name) => _parameters.Where(p => p.Definition.Name == name).ToList();

        public Parameter get_Parameter(BuiltInParameter parameterId) =>
            parameterId == BuiltInParameter.INVALID ? null
                : _parameters.FirstOrDefault(p => (p.Definition as InternalDefinition)?.BuiltInParameter == parameterId);

        public Parameter get_Parameter(Guid guid) => _parameters.FirstOrDefault(p => p.IsShared && p.GUID == guid);

        // Extensible storage
        public Entity GetEntity(Schema schema) =>
            _entities.TryGetValue(schema.GUID, out var entity) ? entity.Copy() : new Entity();

        public void SetEntity(Entity entity)
        {
            var guid = entity.Schema.GUID;
            var had = _entities.TryGetValue(guid, out var old);
            Change(() => { if (had) _entities[guid] = old; else _entities.Remove(guid); });
            _entities[guid] = entity.Copy();
        }

        public bool DeleteEntity(Schema schema)
        {
            if (!_entities.TryGetValue(schema.GUID, out var old)) return false;
            Change(() => _entities[schema.GUID] = old);
            return _entities.Remove(schema.GUID);
        }

        public IList<Guid> GetEntitySchemaGuids() => _entities.Keys.ToList();

        public override string ToString() => $"{GetType().Name} {Id} '{Name}'";

        public ElementId OwnerViewId { get; internal set; } = ElementId.InvalidElementId;

        /// <summary>The box around the element's location; null for an element without one.</summary>
        public virtual BoundingBoxXYZ get_BoundingBox(View view)
        {
            var points = Location is LocationPoint point ? new[] { point.Point }
                : Location is LocationCurve curve ? new[] { curve.Curve.GetEndPoint(0), curve.Curve.GetEndPoint(1) } : null;
            return points == null ? null : BoundingBoxXYZ.Around(points);
        }

        /// <summary>Stand-in only: takes away a parameter that a binding gave, when the binding is undone.</summary>
        internal void RemoveParameter(Parameter parameter) => _parameters.Remove(parameter);
    }
}
