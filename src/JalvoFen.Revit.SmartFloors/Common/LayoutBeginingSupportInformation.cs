namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>Part of a smart-floor record: the reach of the layout into the support it begins at, in feet.</summary>
    public class LayoutBeginingSupportInformation
    {
        public double layoutBeginingOffset;
    }
}
