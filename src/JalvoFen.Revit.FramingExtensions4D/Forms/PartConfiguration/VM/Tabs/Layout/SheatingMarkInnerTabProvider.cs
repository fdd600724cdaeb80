/*
 * Defines the inner sheathing mark tab. Its tag is shared with the outer mark tab, and its caption
 * and images are the same as the other inner layout tabs. The folder and base name are set before
 * SetDefaultImages is called, and RefreshTabImages changes nothing.
 */
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class SheatingMarkInnerTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public SheatingMarkInnerTabProvider()
        {
            TAG = "SheatingMarkTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionInnerSheating");
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab1";
            SetDefaultImages();
        }

        #endregion

        public void RefreshTabImages(SheathingConfigurationVM settings) { }
    }
}
