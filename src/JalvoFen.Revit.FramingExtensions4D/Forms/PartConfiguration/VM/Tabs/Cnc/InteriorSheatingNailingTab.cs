/*
 * Defines the interior sheathing nailing tab, which matches the exterior one except for its tag.
 * The caller supplies a localization key and default text for the tab caption and another pair for
 * the group box caption. Both tabs use the CNC_Nailing_Tab1 image, assigned before
 * SetDefaultImages runs. RefreshTabImages takes an AdvancedConfigVM and leaves the images
 * unchanged.
 */
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class InteriorSheatingNailingTab : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public InteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            TAG = "InteriorSheatingNailingTab";
            DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "CNC_Nailing_Tab1";
            SetDefaultImages();
        }
        #endregion

        public void RefreshTabImages(AdvancedConfigVM settings)
        {

        }
    }
}
