using Autodesk.Revit.DB;

namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>What a smart-floor group is laid out from: the four supports, the bearings on them, the types and sizes.</summary>
    public class InsertionSupportInformation
    {
        public Element baseSupport;
        public Element endSupport;
        public Element layoutBeginingSupport;
        public Element layoutEndSupport;
        public double baseImposition;
        public double endImposition;
        public double layoutBeginingImposition;
        public double layoutEndImposition;
        public double floorOffset;
        public double panelLength;
        public double panelWidth;
        public Level level;
        public bool inserVoidSpaces;
        public FloorType precastFloorType;
        public FloorType castInPlaceFloorType;
        public string precastFloorThickness;
        public int numberOfFloors;
        public string widthParameterName = "Width";
        public string lengthParameterName = "Length";
    }
}
