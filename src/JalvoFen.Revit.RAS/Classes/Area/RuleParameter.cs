using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using JalvoFen.ElementExtentions.StorageClasses;

namespace JalvoFen.Revit.RAS.Classes.Area
{
    /// <summary>
    /// One editable rule of a preset: its id (a built-in parameter id used as a key), caption, value as
    /// text and value type, and the keys it may take with the text shown for each.
    /// </summary>
    public class RuleParameter
    {
        public BuiltInParameter Id { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ValueString { get; set; }
        [XmlIgnore]
        public Type DataType { get; set; }
        public string DataTypeString { get; set; }
        public List<KeyValue> KeyValues { get; set; } = new List<KeyValue>();

        public void SetDataType(Type type)
        {
            DataType = type;
            DataTypeString = type.FullName;
        }

        public void AddKeyValue(string key, string displayText) => KeyValues.Add(new KeyValue(key, displayText));

        /// <summary>Replaces the cell with a drop-down of the rule's keys, showing their texts.</summary>
        public void SetDataSource(ref DataGridViewCell cell)
        {
            cell = new DataGridViewComboBoxCell { DataSource = KeyValues, ValueMember = "Key", DisplayMember = "Value" };
        }

        public bool ContainsKey(string key) => KeyValues.Exists(k => k.Key == key);
    }
}
