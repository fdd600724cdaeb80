/*
 * Defines the L connection tab whose caption key and image folder name an inner corner with outer
 * sheathing. It uses the connection tag shared by all L, V and T tabs, and its image folder and
 * base name are set before SetDefaultImages. IsModification starts false until a caller sets it,
 * and RefreshTabImages changes nothing.
 */
using Ac.Mui;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    public class LInnerCornerOuterTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public LInnerCornerOuterTabProvider()
        {
            TAG = "PartConnectionSettingsWithSecondaryTab";
            DisplayName = Localization.GetString("globalCaptionInnerOuterSheating");
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Inner-Corner-Outer-Sheating\\";
            BaseImageName = "LConnectionTree_Tab4";
            SetDefaultImages();
        }

        #endregion

        public bool IsModification { get; set; }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {

        }
    }
}
