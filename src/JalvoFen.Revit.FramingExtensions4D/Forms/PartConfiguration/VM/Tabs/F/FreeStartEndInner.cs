/*
 * Defines the start and end connection tab for inner sheathing. It shares its tag with
 * FreeStartEndOuter and FreeEndEndTabProvider, so the three differ only by caption key and by
 * image folder and name. Those image values are assigned before SetDefaultImages is called, and
 * RefreshTabImages changes nothing.
 */
using Ac.Mui;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F
{
    public class FreeStartEndInner : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public FreeStartEndInner()
        {
            TAG = "PartEndConnectionSettingsTab";
            DisplayName = Localization.GetString("globalCaptionStartEndConnectionInnerSheathing");
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\EndConnection\\Start-End-Connection-Inner\\";
            BaseImageName = "EndConnectionTree_Tab1";
            SetDefaultImages();
        }

        #endregion

        public void RefreshTabImages(SheathingConfigurationVM settings) { }
    }
}
