using System;
using System.IO;
using System.Xml.Serialization;

namespace JalvoFen.Utilities.SerializationUtils
{
    /// <summary>Objects to and from XML text.</summary>
    public static class Serializer
    {
        public static string SerializeXml(object data)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(data.GetType()).Serialize(writer, data);
                return writer.ToString();
            }
        }

        /// <summary>The object that the XML holds; with ignoreErrors, null for text that is no such object.</summary>
        public static object DeserializeXml(string xml, Type type, bool ignoreErrors)
        {
            try
            {
                using (var reader = new StringReader(xml))
                {
                    return new XmlSerializer(type).Deserialize(reader);
                }
            }
            catch (Exception) when (ignoreErrors)
            {
                return null;
            }
        }
    }
}
