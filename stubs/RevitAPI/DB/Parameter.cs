// Stand-in for Revit's Autodesk.Revit.DB.Parameter and its definitions: a typed value on an element.
// Set refuses read-only parameters and values of another storage type, and is undone by a rollback.
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    public abstract class Definition
    {
        protected Definition(string name) { Name = name; }
        public string Name { get; }

        /// <summary>Stand-in only: the spec of the values, as the element that holds the definition gives it.</summary>
        internal ForgeTypeId DataType { get; set; } = new ForgeTypeId("");
        public ForgeTypeId GetDataType() => DataType;
    }

    public class InternalDefinition : Definition
    {
        public InternalDefinition(string name, BuiltInParameter builtInParameter = BuiltInParameter.INVALID) : base(name)
        {
            BuiltInParameter = builtInParameter;
        }
        public BuiltInParameter BuiltInParameter { get; }
    }

    public class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, Guid guid) : base(name) { GUID = guid; }
        public Guid GUID { get; }

        /// <summary>Stand-in only: the spec of the parameter's values, as the shared parameter file gives it.</summary>
        internal ForgeTypeId DataType { get; set; } = SpecTypeId.String.Text;
        public ForgeTypeId GetDataType() => DataType;
        public bool Visible { get; internal set; } = true;

        internal StorageType StorageType => DataType == SpecTypeId.String.Text ? StorageType.String
            : DataType == SpecTypeId.Int.Integer ? StorageType.Integer : StorageType.Double;
    }

    public class Parameter
    {
        private object _value;
        private readonly Func<object> _computed;

        /// <summary>Stand-in only: a parameter as the host or a test gives it to an element.</summary>
        public Parameter(Definition definition, StorageType storageType, object value = null, bool isReadOnly = false)
        {
            Definition = definition;
            StorageType = storageType;
            IsReadOnly = isReadOnly;
            _value = value == null ? null : Normalize(value);
        }

        public Parameter(string name, StorageType storageType, object value = null, bool isReadOnly = false)
            : this(new InternalDefinition(name), storageType, value, isReadOnly) { }

        /// <summary>Stand-in only: a read-only parameter whose value the element computes, as Revit does a room's area.</summary>
        internal Parameter(Definition definition, StorageType storageType, Func<object> computed)
            : this(definition, storageType, null, true) { _computed = computed; }

        private object Value => _computed != null ? _computed() : _value;

        public Element Element { get; internal set; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public bool IsReadOnly { get; }
        public bool HasValue => Value != null;
        public bool IsShared => Definition is ExternalDefinition;
        public Guid GUID => (Definition as ExternalDefinition)?.GUID
            ?? throw new Exceptions.InvalidOperationException("The parameter is not a shared parameter.");
        public ElementId Id => Definition is InternalDefinition d && d.BuiltInParameter != BuiltInParameter.INVALID
            ? new ElementId(d.BuiltInParameter) : ElementId.InvalidElementId;

        public double AsDouble() => Value is double d ? d : 0;
        public int AsInteger() => Value is int i ? i : 0;
        public string AsString() => Value as string;
        public ElementId AsElementId() => Value as ElementId ?? ElementId.InvalidElementId;

        public string AsValueString()
        {
            switch (Value)
            {
                case null: return null;
                case double d: return d.ToString("0.###", CultureInfo.CurrentCulture);
                case ElementId id: return Element?.Document?.GetElement(id)?.Name ?? id.ToString();
                default: return Convert.ToString(Value, CultureInfo.CurrentCulture);
            }
        }

        public bool Set(double value) => SetValue(StorageType.Double, value);
        public bool Set(int value) => SetValue(StorageType.Integer, value);
        public bool Set(string value) => SetValue(StorageType.String, value);
        public bool Set(ElementId value) => SetValue(StorageType.ElementId, value);

        private bool SetValue(StorageType type, object value)
        {
            if (IsReadOnly) throw new Exceptions.InvalidOperationException($"The parameter '{Definition.Name}' is read-only.");
            if (type != StorageType) return false;
            var old = _value;
            Element?.Change(() => _value = old);
            _value = value;
            return true;
        }

        private object Normalize(object value)
        {
            switch (StorageType)
            {
                case StorageType.Double: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case StorageType.Integer: return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case StorageType.ElementId: return value as ElementId ?? new ElementId(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
