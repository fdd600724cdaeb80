namespace JalvoFen.Revit.Extentions.Common.Controls.DataSerializations
{
    /// <summary>A group of grouping fields, such as those of one discipline.</summary>
    public class Group
    {
        public string Name { get; set; }
    }
}
