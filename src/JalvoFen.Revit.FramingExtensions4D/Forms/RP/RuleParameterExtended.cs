namespace JalvoFen.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>One setting of a rule row: its name and value (a value may itself hold rule rows).</summary>
    public class RuleParameterExtended
    {
        public RuleParameterExtended(string name, object valueObject)
        {
            Name = name;
            ValueObject = valueObject;
        }

        public string Name { get; }
        public object ValueObject { get; set; }
    }
}
