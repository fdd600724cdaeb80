using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalvoFen.Revit.RAS.Classes.Area
{
    /// <summary>
    /// The rules of a preset, in order. In a grid they are a table of the columns Id, Name,
    /// RuleParameter, Caption and Value, one row a rule in list order.
    /// </summary>
    public class RuleParameterSet
    {
        public int CaptionWidth { get; set; }
        public List<RuleParameter> RuleParameters { get; set; } = new List<RuleParameter>();

        public DataTable ToDataTable()
        {
            var table = new DataTable("RuleParameters");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("RuleParameter", typeof(RuleParameter));
            table.Columns.Add("Caption", typeof(string));
            table.Columns.Add("Value", typeof(string));
            foreach (var rule in RuleParameters) table.Rows.Add((int)rule.Id, rule.Name, rule, rule.Caption, rule.ValueString);
            return table;
        }

        /// <summary>Takes each rule's value from the row of its Id.</summary>
        public void Refresh(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                var rule = RuleParameters.FirstOrDefault(r => (int)r.Id == Convert.ToInt32(row["Id"]));
                if (rule != null) rule.ValueString = Convert.ToString(row["Value"]);
            }
        }

        /// <summary>The value of the rule of that id, as text; null when the set has no such rule.</summary>
        public string GetValueString(Autodesk.Revit.DB.BuiltInParameter id) => RuleParameters.FirstOrDefault(r => r.Id == id)?.ValueString;

        /// <summary>The value of the rule of that id as a number; 0 when the set has no such rule or it holds no number.</summary>
        public double GetValueDouble(Autodesk.Revit.DB.BuiltInParameter id) =>
            double.TryParse(GetValueString(id), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out var value) ? value : 0;
    }
}
