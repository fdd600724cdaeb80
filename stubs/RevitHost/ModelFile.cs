// The host's model file: a JSON list of elements with their class, name, category, level, type,
// location, parameters, class properties and extensible-storage entities, and the project parameters
// bound to categories (an element's parameter of such a name is the bound one).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RevitHost
{
    public static class ModelFile
    {
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Assembly Api = typeof(Element).Assembly;

        public static Document Load(string path, out List<ElementId> selection)
        {
            var model = JObject.Parse(File.ReadAllText(path));
            var document = new Document((string)model["title"] ?? Path.GetFileNameWithoutExtension(path));
            var items = ((JArray)model["elements"] ?? new JArray()).Cast<JObject>().ToList();
            var elements = items.Select(item => document.AddElement(Create(item), (long?)item["id"] ?? 0)).ToList();
            var bindings = ((JArray)model["bindings"] ?? new JArray()).Cast<JObject>().ToList();
            var bound = bindings.Select(b => new ExternalDefinition((string)b["name"], b["guid"] != null ? new Guid((string)b["guid"]) : Guid.NewGuid())
                { DataType = new ForgeTypeId((string)b["spec"] ?? SpecTypeId.String.Text.TypeId) }).ToList();
            // Second pass: what names other elements needs them all in place.
            using (var opening = new Transaction(document, "Open model"))
            {
                opening.Start();
                for (var i = 0; i < items.Count; i++) Fill(elements[i], items[i], document, bound);
                for (var i = 0; i < bindings.Count; i++)
                {
                    var categories = new CategorySet();
                    foreach (var category in bindings[i]["categories"]) categories.Insert(CategoryOf(document, category));
                    document.ParameterBindings.Insert(bound[i], new InstanceBinding(categories));
                }
                opening.Commit();
            }
            if (model["activeView"]?.Type == JTokenType.Integer) document.ActiveView = (View)document.GetElement(Id(model["activeView"]));
            selection = model["selection"]?.Select(Id).ToList() ?? new List<ElementId>();
            return document;
        }

        public static void Save(Document document, string path)
        {
            var bindings = new JArray();
            var iterator = document.ParameterBindings.ForwardIterator();
            while (iterator.MoveNext())
                if (iterator.Key is ExternalDefinition definition && iterator.Current is InstanceBinding binding)
                    bindings.Add(new JObject
                    {
                        ["name"] = definition.Name, ["guid"] = definition.GUID.ToString(), ["spec"] = definition.DataType.TypeId,
                        ["categories"] = new JArray(binding.Categories.Cast<Category>().Select(c => c.BuiltInCategory.ToString())),
                    });
            var model = new JObject
            {
                ["title"] = document.Title,
                ["activeView"] = document.ActiveView?.Id.Value,
                ["elements"] = new JArray(document.AllElements.Select(Describe)),
                ["bindings"] = bindings,
            };
            File.WriteAllText(path, model.ToString(Formatting.Indented));
        }

        public static JObject Describe(Element element)
        {
            var item = new JObject
            {
                ["id"] = element.Id.Value,
                ["class"] = element.GetType().FullName.Substring("Autodesk.Revit.DB.".Length),
                ["name"] = element.Name,
            };
            if (element.Category != null) item["category"] = element.Category.BuiltInCategory.ToString();
            if (element.LevelId != ElementId.InvalidElementId) item["level"] = element.LevelId.Value;
            if (element.GetTypeId() != ElementId.InvalidElementId) item["type"] = element.GetTypeId().Value;
            if (element.Location is LocationPoint point) item["point"] = Point(point.Point);
            if (element.Location is LocationCurve curve)
                item["curve"] = new JArray(Point(curve.Curve.GetEndPoint(0)), Point(curve.Curve.GetEndPoint(1)));
            if (element is Floor floor && floor.Profile != null) item["profile"] = new JArray(floor.Profile.Select(Point));
            var parameters = new JObject();
            foreach (Parameter p in element.Parameters)
            {
                var value = new JObject { ["type"] = p.StorageType.ToString(), ["value"] = Value(ValueOf(p)) };
                if (p.Definition is InternalDefinition d && d.BuiltInParameter != BuiltInParameter.INVALID) value["builtIn"] = d.BuiltInParameter.ToString();
                if (p.IsShared) value["guid"] = p.GUID.ToString();
                if (p.IsReadOnly) value["readOnly"] = true;
                parameters[p.Definition.Name] = value;
            }
            if (parameters.Count > 0) item["params"] = parameters;
            var properties = new JObject();
            foreach (var property in ClassProperties(element.GetType()))
                properties[property.Name] = Value(property.GetValue(element));
            if (properties.Count > 0) item["props"] = properties;
            var entities = new JArray();
            foreach (var schema in element.GetEntitySchemaGuids().Select(Schema.Lookup))
            {
                var entity = element.GetEntity(schema);
                var fields = new JObject();
                foreach (var field in schema.ListFields())
                    fields[field.FieldName] = new JObject
                    {
                        ["type"] = field.ValueType.FullName,
                        ["value"] = Value(typeof(Entity).GetMethod("Get", new[] { typeof(Field) }).MakeGenericMethod(field.ValueType).Invoke(entity, new object[] { field })),
                    };
                entities.Add(new JObject { ["schema"] = schema.GUID.ToString(), ["name"] = schema.SchemaName, ["fields"] = fields });
            }
            if (entities.Count > 0) item["entities"] = entities;
            return item;
        }

        private static Element Create(JObject item)
        {
            var type = Api.GetType("Autodesk.Revit.DB." + ((string)item["class"] ?? "Element"), true);
            return (Element)Activator.CreateInstance(type, true);
        }

        private static void Fill(Element element, JObject item, Document document, List<ExternalDefinition> bound)
        {
            element.Name = (string)item["name"] ?? "";
            if (item["category"] != null) element.Category = CategoryOf(document, item["category"]);
            if (item["level"] != null) element.LevelId = Id(item["level"]);
            if (item["type"] != null) element.ChangeTypeId(Id(item["type"]));
            if (item["point"] != null) element.Location = new LocationPoint(Point(item["point"]));
            if (item["curve"] != null) element.Location = new LocationCurve(Line.CreateBound(Point(item["curve"][0]), Point(item["curve"][1])));
            if (item["profile"] != null) ((Floor)element).Profile = item["profile"].Select(Point).ToList();
            // A parameter that the element computes itself, such as a room's area, is not read from the file.
            foreach (var pair in (JObject)item["params"] ?? new JObject())
                if (element.LookupParameter(pair.Key) == null) element.AddParameter(Parameter(pair.Key, pair.Value, bound));
            foreach (var pair in (JObject)item["props"] ?? new JObject())
            {
                var property = ClassProperties(element.GetType()).FirstOrDefault(p => p.Name == pair.Key)
                    ?? throw new InvalidDataException($"{element.GetType().Name} has no property {pair.Key}.");
                property.SetValue(element, Convert(pair.Value, property.PropertyType, document));
            }
            foreach (JObject saved in (JArray)item["entities"] ?? new JArray())
            {
                var guid = new Guid((string)saved["schema"]);
                var fields = (JObject)saved["fields"];
                var schema = Schema.Lookup(guid) ?? BuildSchema(guid, (string)saved["name"], fields);
                var entity = new Entity(schema);
                foreach (var pair in fields)
                {
                    var field = schema.GetField(pair.Key);
                    typeof(Entity).GetMethods().First(m => m.Name == "Set" && m.GetParameters()[0].ParameterType == typeof(Field))
                        .MakeGenericMethod(field.ValueType).Invoke(entity, new[] { field, Convert(pair.Value["value"], field.ValueType, document) });
                }
                element.SetEntity(entity);
            }
        }

        private static Schema BuildSchema(Guid guid, string name, JObject fields)
        {
            var builder = new SchemaBuilder(guid);
            builder.SetSchemaName(name);
            foreach (var pair in fields) builder.AddSimpleField(pair.Key, Type.GetType((string)pair.Value["type"]) ?? Api.GetType((string)pair.Value["type"], true));
            return builder.Finish();
        }

        private static Category CategoryOf(Document document, JToken name) =>
            document.Settings.Categories.get_Item((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), (string)name));

        private static Parameter Parameter(string name, JToken saved, List<ExternalDefinition> bound)
        {
            var shared = bound.FirstOrDefault(d => d.Name == name);
            if (!(saved is JObject full))
                return shared != null ? new Parameter(shared, shared.StorageType, ((JValue)saved).Value)
                    : new Parameter(name, saved.Type == JTokenType.String ? StorageType.String
                    : saved.Type == JTokenType.Integer ? StorageType.Integer : StorageType.Double, ((JValue)saved).Value);
            var storage = (StorageType)Enum.Parse(typeof(StorageType), (string)full["type"] ?? "String");
            var builtIn = full["builtIn"] == null ? BuiltInParameter.INVALID : (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), (string)full["builtIn"]);
            Definition definition = full["guid"] != null ? new ExternalDefinition(name, new Guid((string)full["guid"]))
                : shared ?? (Definition)new InternalDefinition(name, builtIn);
            return new Parameter(definition, storage, (full["value"] as JValue)?.Value, (bool?)full["readOnly"] ?? false);
        }

        private static object ValueOf(Parameter p)
        {
            if (!p.HasValue) return null;
            switch (p.StorageType)
            {
                case StorageType.Double: return p.AsDouble();
                case StorageType.Integer: return p.AsInteger();
                case StorageType.ElementId: return p.AsElementId();
                default: return p.AsString();
            }
        }

        /// <summary>The properties of the element's own class that the model sets.</summary>
        private static IEnumerable<PropertyInfo> ClassProperties(Type type) =>
            type.GetProperties(Instance).Where(p => p.DeclaringType != typeof(Element) && p.GetSetMethod(true) != null
                && p.GetIndexParameters().Length == 0 && !p.PropertyType.IsGenericType);

        private static JToken Value(object value)
        {
            switch (value)
            {
                case null: return JValue.CreateNull();
                case ElementId id: return id.Value;
                case Element element: return element.Id.Value;
                case XYZ xyz: return Point(xyz);
                case Enum e: return e.ToString();
                default: return JToken.FromObject(value);
            }
        }

        private static object Convert(JToken token, Type type, Document document)
        {
            if (token == null || token.Type == JTokenType.Null) return null;
            if (type == typeof(ElementId)) return Id(token);
            if (typeof(Element).IsAssignableFrom(type)) return document.GetElement(Id(token));
            if (type == typeof(XYZ)) return Point(token);
            if (type.IsEnum) return Enum.Parse(type, (string)token);
            return token.ToObject(type);
        }

        private static ElementId Id(JToken token) => new ElementId((long)token);

        private static XYZ Point(JToken token) => new XYZ((double)token[0], (double)token[1], token.Count() > 2 ? (double)token[2] : 0);

        private static JArray Point(XYZ point) => new JArray(point.X, point.Y, point.Z);
    }
}
