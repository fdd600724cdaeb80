using System.Collections.Generic;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>The dimensioning panel's settings as they are kept: the geometry shown and the view sides dimensioned.</summary>
    public class DimensioningPanelSettings
    {
        public VisibilityVM Visibility { get; set; }
        public List<DimensionSideAndJoinBetweenItem> Sides { get; set; }
    }
}
