/*
 * Defines the V connection tab whose caption key and image folder name an inner corner with inner
 * sheathing. It uses the LConnectionTree_Tab2 base name and the tag shared by all L, V and T
 * connection tabs, set before SetDefaultImages. IsModification is a caller-set flag, false by
 * default.
 */
using Ac.Mui;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.V
{
    public class VInnerCornerInnerTab : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public VInnerCornerInnerTab()
        {
            TAG = "PartConnectionSettingsWithSecondaryTab";
            DisplayName = Localization.GetString("globalCaptionInnerInnerSheating");
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\V\\Inner-Corner-Inner-Sheating\\";
            BaseImageName = "LConnectionTree_Tab2";
            SetDefaultImages();
        }

        #endregion

        public bool IsModification { get; set; }
    }
}
