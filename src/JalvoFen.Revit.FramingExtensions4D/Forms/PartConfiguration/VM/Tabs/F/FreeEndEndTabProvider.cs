/*
 * Defines the free end connection tab for sheathing. The constructor sets a tag shared with both
 * FreeStartEnd tabs, a caption from Localization.GetString by key alone, and the Free-End-Outer
 * image folder and base name. It then calls SetDefaultImages. RefreshTabImages takes a sheathing
 * settings view model and changes nothing.
 */
using Ac.Mui;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F
{
    public class FreeEndEndTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public FreeEndEndTabProvider()
        {
            TAG = "PartEndConnectionSettingsTab";
            DisplayName = Localization.GetString("globalCaptionFreeEndEndConnectionSheathing");
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\EndConnection\\Free-End-Outer\\";
            BaseImageName = "EndConnectionTree_Tab4";
            SetDefaultImages();
        }

        #endregion

        public void RefreshTabImages(SheathingConfigurationVM settings) { }
    }
}
