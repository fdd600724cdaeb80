namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>Part of a smart-floor record: the floor itself and its place in the group; lengths in feet.</summary>
    public class FloorGeneralInformation
    {
        public long smartFloorId;
        public string groupName;
        /// <summary>The number of precast panels of the group.</summary>
        public int numberOfFloors;
        /// <summary>True for the cast-in-place floor of the group, false for a precast panel.</summary>
        public bool castFloor;
        public bool cut;
        public double floorWidth;
        public double floorLength;
        /// <summary>How far the floor begins from the beginning of the layout.</summary>
        public double floorDistance;
        /// <summary>The floor's outline at the level.</summary>
        public PointCollection contour = new PointCollection();
    }
}
