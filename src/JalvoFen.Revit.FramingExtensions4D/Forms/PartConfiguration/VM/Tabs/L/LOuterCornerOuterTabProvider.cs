/*
 * Defines the L connection tab whose caption key and image folder name an outer corner with outer
 * sheathing. The tag is shared by all L, V and T connection tabs, and the images come from its own
 * L subfolder, set before SetDefaultImages. IsModification is a caller-set flag, false by default,
 * and RefreshTabImages leaves the images as they are.
 */
using Ac.Mui;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    public class LOuterCornerOuterTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public LOuterCornerOuterTabProvider()
        {
            TAG = "PartConnectionSettingsWithSecondaryTab";
            DisplayName = Localization.GetString("globalCaptionOuterOutterSheating");
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Outer-Corner-Outer-Sheating\\";
            BaseImageName = "LConnectionTree_Tab3";
            SetDefaultImages();
        }

        #endregion

        public bool IsModification { get; set; }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {

        }
    }
}
