namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>
    /// The record a smart floor keeps, as XML, in the extensible-storage field "SmartFloorInformation": what
    /// the floor is in its group and the supports the group was laid out between.
    /// </summary>
    public class SmartFloor
    {
        public FloorGeneralInformation floorGeneralInformation = new FloorGeneralInformation();
        public BaseSupportInformation baseSupport = new BaseSupportInformation();
        public EndSupportInformation endSupport = new EndSupportInformation();
        public LayoutBeginingSupportInformation layoutBeginingSupport = new LayoutBeginingSupportInformation();
        public LayoutEndSupportInformation layoutEndSupport = new LayoutEndSupportInformation();
        public OriginalSupports originalSupports = new OriginalSupports();
    }
}
