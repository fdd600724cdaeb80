namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>Part of a smart-floor record: the bearing of the panels on the end support, in feet.</summary>
    public class EndSupportInformation
    {
        public double endSupportOffset;
    }
}
