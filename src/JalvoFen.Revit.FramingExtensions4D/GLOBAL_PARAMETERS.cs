namespace JalvoFen.Revit.FramingExtensions4D
{
    /// <summary>What the running product is: the truss product or the framing one, and its configurations' folder.</summary>
    public static class GLOBAL_PARAMETERS
    {
        public static bool IsTruss { get; set; }

        public static string CONF_PREFIX { get; set; } = "Framing";
    }
}
