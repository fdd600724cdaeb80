namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>Whether the base and end supports of a smart floor still exist and stand as they did.</summary>
    public class SmartFloorUpdateInformation
    {
        public SmartFloor smartFloor;
        public bool baseExists;
        public bool baseChanged;
        public bool endExists;
        public bool endChanged;
    }
}
