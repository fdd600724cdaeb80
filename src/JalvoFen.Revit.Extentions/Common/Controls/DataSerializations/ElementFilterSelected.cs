using System.Collections.Generic;

namespace JalvoFen.Revit.Extentions.Common.Controls.DataSerializations
{
    /// <summary>The user's grouping: the fields the rows are grouped by, and the groups whose fields are offered.</summary>
    public class ElementFilterSelected
    {
        public List<string> Fields { get; set; } = new List<string>();
        public List<string> Groups { get; set; } = new List<string>();
    }
}
