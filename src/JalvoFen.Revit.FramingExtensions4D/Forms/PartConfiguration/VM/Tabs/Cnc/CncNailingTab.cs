/*
 * Defines the CNC nailing tab. The constructor fixes its tag and uses one localization key for
 * both the tab caption and the group box caption. It assigns the CNC image folder and base name
 * before calling SetDefaultImages, so that call runs with these values already in place.
 */
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class CncNailingTab : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public CncNailingTab()
        {
            TAG = "CncNailingTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing");
            GroupBoxDisplayName = FramingLocalizationUtils.GetString("globalCaptionSheathingCncNailing");
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "CNC_Nailing_Tab1";
            SetDefaultImages();
        }

        #endregion
    }
}
