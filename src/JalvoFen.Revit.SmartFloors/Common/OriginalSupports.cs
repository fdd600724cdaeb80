namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>
    /// Part of a smart-floor record: the four supports as they stood when the group was laid out (ids,
    /// location-line end points, type and thickness), to tell later whether they changed.
    /// </summary>
    public class OriginalSupports
    {
        public bool newFloors;
        /// <summary>Where the cast-in-place floor lies: "begining", "end" or "middle".</summary>
        public string castInPlacePosition;

        public long originalBaseSupportId;
        public double originalBaseSupportX1, originalBaseSupportY1, originalBaseSupportZ1;
        public double originalBaseSupportX2, originalBaseSupportY2, originalBaseSupportZ2;
        public long originalBaseSupportTypeId;
        public double originalBaseSupportThickness;

        public long originalEndSupportId;
        public double originalEndSupportX1, originalEndSupportY1, originalEndSupportZ1;
        public double originalEndSupportX2, originalEndSupportY2, originalEndSupportZ2;
        public long originalEndSupportTypeId;
        public double originalEndSupportThickness;

        public long originalLayoutBeginingId;
        public double originalLayoutBeginingX1, originalLayoutBeginingY1, originalLayoutBeginingZ1;
        public double originalLayoutBeginingX2, originalLayoutBeginingY2, originalLayoutBeginingZ2;
        public long originalLayoutBeginingTypeId;
        public double originalLayoutBeginingThickness;

        public long originalLayoutEndId;
        public double originalLayoutEndX1, originalLayoutEndY1, originalLayoutEndZ1;
        public double originalLayoutEndX2, originalLayoutEndY2, originalLayoutEndZ2;
        public long originalLayoutEndTypeId;
        public double originalLayoutEndThickness;
    }
}
