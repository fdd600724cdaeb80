namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>The identity and size of a framing family type.</summary>
    public class CommonTypeInfoBase
    {
        public string TypeName { get; set; }
        public string TypeFamilyName { get; set; }
        public string TypeUID { get; set; }
        public double Width { get; set; }
        public double Depth { get; set; }
    }
}
