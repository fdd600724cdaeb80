/*
 * Defines the inner sheathing tab for division profiles. Its tag is shared with the outer variant,
 * and its caption and image match the other inner layout tabs, so only the tag marks its purpose.
 * The folder and name are set before SetDefaultImages, and RefreshTabImages changes nothing.
 */
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class DivisionProfileInnerTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public DivisionProfileInnerTabProvider()
        {
            TAG = "DivisionProfileTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionInnerSheating");
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab1";
            SetDefaultImages();
        }

        #endregion

        public void RefreshTabImages(SheathingConfigurationVM settings) { }
    }
}
