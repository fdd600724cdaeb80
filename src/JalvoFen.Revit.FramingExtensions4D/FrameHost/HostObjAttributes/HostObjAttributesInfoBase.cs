namespace JalvoFen.Revit.FramingExtensions4D.FrameHost.HostObjAttributes
{
    /// <summary>A host type (wall, floor or roof type) as configurations store it: its name and unique id.</summary>
    public class HostObjAttributesInfoBase
    {
        public HostObjAttributesInfoBase()
        {
        }

        public HostObjAttributesInfoBase(Autodesk.Revit.DB.HostObjAttributes hostType)
        {
            Name = hostType.Name;
            UniqueId = hostType.UniqueId;
        }

        public string Name { get; set; }
        public string UniqueId { get; set; }
    }
}
