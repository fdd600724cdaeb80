using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using JalvoFen.ElementExtentions.StorageClasses;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Opening
{
    /// <summary>A serialisable bag of settings: each value is kept XML-serialised under its key.</summary>
    public class AdditionalSerializableSettingsBase
    {
        public List<KeyValue> Settings { get; set; } = new List<KeyValue>();

        public void SetSerializedSetting<T>(string key, T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                Settings.RemoveAll(s => s.Key == key);
                Settings.Add(new KeyValue(key, writer.ToString()));
            }
        }
    }
}
