namespace JalvoFen.FloorPanelLayout.Common
{
    public static class GlobalParameters
    {
        /// <summary>The layout-line families that sit among the hole-type families but are no hole types.</summary>
        public const string NameRegionLayoutLine = "Region Layout Line";
        public const string NamePanelLayoutLine = "Panel Layout Line";
    }
}
