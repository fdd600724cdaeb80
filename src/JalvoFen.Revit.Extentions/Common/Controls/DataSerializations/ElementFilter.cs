using System.Collections.Generic;
using JalvoFen.Utilities.AppDomainUtils;

namespace JalvoFen.Revit.Extentions.Common.Controls.DataSerializations
{
    /// <summary>
    /// The grouping an element browser offers: its fields, in groups, and the file (SerializationName)
    /// in which the user's choice of them is kept.
    /// </summary>
    public class ElementFilter
    {
        public List<Field> Fields { get; set; } = new List<Field>();
        public List<Group> Groups { get; set; } = new List<Group>();
        public string SerializationName { get; set; }

        /// <summary>The saved choice, or null when there is none.</summary>
        public ElementFilterSelected DeserializeSelected() =>
            ApplicationData.DeserializeXml(typeof(ElementFilterSelected), SerializationName, true) as ElementFilterSelected;

        public void SerializeSelected(ElementFilterSelected selected) => ApplicationData.SerializeXml(selected, SerializationName);
    }
}
