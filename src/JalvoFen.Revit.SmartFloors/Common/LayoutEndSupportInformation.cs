namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>Part of a smart-floor record: the reach of the layout into the support it ends at, in feet.</summary>
    public class LayoutEndSupportInformation
    {
        public double layoutEndOffset;
    }
}
