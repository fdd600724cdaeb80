using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace JalvoFen.ElementUtils.PersistanceUtils
{
    /// <summary>
    /// An extensible-storage schema that keeps one T on an element, XML-serialised in one string field.
    /// The schema is built the first time and looked up by its GUID afterwards.
    /// </summary>
    public class GeneralElementSchema<T> where T : class
    {
        private readonly Schema _schema;
        private readonly string _fieldName;

        public GeneralElementSchema(Guid schemaGuid, string schemaName, string documentation, string fieldName)
        {
            _fieldName = fieldName;
            _schema = Schema.Lookup(schemaGuid) ?? Build(schemaGuid, schemaName, documentation, fieldName);
        }

        private static Schema Build(Guid schemaGuid, string schemaName, string documentation, string fieldName)
        {
            var builder = new SchemaBuilder(schemaGuid);
            builder.SetSchemaName(schemaName).SetDocumentation(documentation)
                .SetReadAccessLevel(AccessLevel.Public).SetWriteAccessLevel(AccessLevel.Public);
            builder.AddSimpleField(fieldName, typeof(string));
            return builder.Finish();
        }

        /// <summary>The T stored on the element; null when there is none.</summary>
        public T GetInfo(Element element)
        {
            var entity = element.GetEntity(_schema);
            var text = entity.IsValid() ? entity.Get<string>(_fieldName) : null;
            if (string.IsNullOrEmpty(text)) return null;
            using (var reader = new StringReader(text)) return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        public void SaveInfo(Element element, T info)
        {
            var entity = new Entity(_schema);
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, info);
                entity.Set(_fieldName, writer.ToString());
            }
            element.SetEntity(entity);
        }

        public bool DeleteAllFrom(Element element) => element.DeleteEntity(_schema);
    }
}
