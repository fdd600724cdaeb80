namespace JalvoFen.Revit.RAS.Forms
{
    /// <summary>The saved room and space placement settings, in Revit's internal units.</summary>
    public class RoomSpaceConfigurationMembers
    {
        public RoomSpaceConfigurationMembers() { }

        public RoomSpaceConfigurationMembers(double limitOffset, double baseOffset, double defaultHeight)
        {
            LimitOffset = limitOffset;
            BaseOffset = baseOffset;
            DefaultHeight = defaultHeight;
        }

        public double DefaultHeight { get; set; }
        public double LimitOffset { get; set; }
        public double BaseOffset { get; set; }
    }
}
