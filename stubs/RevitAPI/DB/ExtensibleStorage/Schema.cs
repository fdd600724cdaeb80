// Stand-in for Revit's extensible storage: schemas of named, typed fields, built once and looked up by
// GUID, and entities that hold field values on an element.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel { Public, Vendor, Application }

    public class Field
    {
        internal Field(Schema schema, string name, Type valueType) { Schema = schema; FieldName = name; ValueType = valueType; }
        public Schema Schema { get; }
        public string FieldName { get; }
        public Type ValueType { get; }
    }

    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> Registry = new Dictionary<Guid, Schema>();
        private readonly List<Field> _fields = new List<Field>();

        internal Schema(SchemaBuilder builder)
        {
            GUID = builder.Guid;
            SchemaName = builder.Name;
            foreach (var field in builder.Fields) _fields.Add(new Field(this, field.Name, field.ValueType));
        }

        public Guid GUID { get; }
        public string SchemaName { get; }
        public Field GetField(string name) => _fields.FirstOrDefault(f => f.FieldName == name);
        public IList<Field> ListFields() => _fields.ToList();

        public static Schema Lookup(Guid guid)
        {
            lock (Registry) return Registry.TryGetValue(guid, out var schema) ? schema : null;
        }

        internal static Schema Register(Schema schema)
        {
            lock (Registry)
            {
                if (Registry.ContainsKey(schema.GUID))
                    throw new Exceptions.ArgumentException("A schema with this GUID already exists.");
                return Registry[schema.GUID] = schema;
            }
        }
    }

    public class FieldBuilder
    {
        internal FieldBuilder(string name, Type valueType) { Name = name; ValueType = valueType; }
        internal string Name { get; }
        internal Type ValueType { get; }
    }

    public class SchemaBuilder
    {
        internal readonly List<FieldBuilder> Fields = new List<FieldBuilder>();

        public SchemaBuilder(Guid guid) { Guid = guid; }
        internal Guid Guid { get; }
        internal string Name { get; private set; }

        public SchemaBuilder SetSchemaName(string name) { Name = name; return this; }
        public SchemaBuilder SetReadAccessLevel(AccessLevel level) => this;
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) => this;
        public SchemaBuilder SetDocumentation(string documentation) => this;

        public FieldBuilder AddSimpleField(string name, Type type)
        {
            var field = new FieldBuilder(name, type);
            Fields.Add(field);
            return field;
        }

        public Schema Finish() => Schema.Register(new Schema(this));
    }

    public class Entity
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Entity(Guid schemaGuid) : this(Schema.Lookup(schemaGuid)) { }

        public Schema Schema { get; }
        public bool IsValid() => Schema != null;

        public T Get<T>(string fieldName) => Get<T>(FieldOf(fieldName));
        public T Get<T>(Field field)
        {
            EnsureValid(field);
            return _values.TryGetValue(field.FieldName, out var value) ? (T)value : default(T);
        }

        public void Set<T>(string fieldName, T value) => Set(FieldOf(fieldName), value);
        public void Set<T>(Field field, T value)
        {
            EnsureValid(field);
            if (!field.ValueType.IsAssignableFrom(typeof(T)))
                throw new Exceptions.InvalidOperationException($"The field '{field.FieldName}' holds {field.ValueType.Name}, not {typeof(T).Name}.");
            _values[field.FieldName] = value;
        }

        internal Entity Copy()
        {
            var copy = new Entity(Schema);
            foreach (var pair in _values) copy._values[pair.Key] = pair.Value;
            return copy;
        }

        private Field FieldOf(string name) =>
            Schema?.GetField(name) ?? throw new Exceptions.ArgumentException($"The schema has no field '{name}'.");

        private void EnsureValid(Field field)
        {
            if (Schema == null) throw new Exceptions.InvalidOperationException("The entity is not valid.");
            if (field == null || field.Schema != Schema) throw new Exceptions.ArgumentException("The field does not belong to the entity's schema.");
        }
    }
}
