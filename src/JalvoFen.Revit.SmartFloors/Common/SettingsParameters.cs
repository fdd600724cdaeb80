namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>The figures of the smart-floor dialog, in feet.</summary>
    public class SettingsParameters
    {
        public double inpositionBaseWidth;
        public double inpositionEndWidth;
        public double inpositionDirectionWidth;
        public double inpositionFieldWidth;
        public double panelWidth;
        /// <summary>The longest precast panel that can be made.</summary>
        public double panelLength;
        public double floorOffset;

        /// <summary>For reading the figures back from the settings file.</summary>
        public SettingsParameters()
        {
        }

        public SettingsParameters(double inpositionBaseWidth, double inpositionEndWidth, double inpositionDirectionWidth,
            double inpositionFieldWidth, double panelWidth, double panelLength, double floorOffset)
        {
            this.inpositionBaseWidth = inpositionBaseWidth;
            this.inpositionEndWidth = inpositionEndWidth;
            this.inpositionDirectionWidth = inpositionDirectionWidth;
            this.inpositionFieldWidth = inpositionFieldWidth;
            this.panelWidth = panelWidth;
            this.panelLength = panelLength;
            this.floorOffset = floorOffset;
        }
    }
}
