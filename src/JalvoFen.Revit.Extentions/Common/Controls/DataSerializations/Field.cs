namespace JalvoFen.Revit.Extentions.Common.Controls.DataSerializations
{
    /// <summary>A field rows can be grouped by, in its group.</summary>
    public class Field
    {
        public string Name { get; set; }
        public string Group { get; set; }
    }
}
