namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>Part of a smart-floor record: the bearing of the panels on the base support, in feet.</summary>
    public class BaseSupportInformation
    {
        public double baseSupportOffset;
    }
}
