namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>The shared parameters of a floor that take a panel's width and length.</summary>
    public class WidthLengthParameterConfiguration
    {
        public string widthParameterName;
        public string lengthParameterName;
    }
}
