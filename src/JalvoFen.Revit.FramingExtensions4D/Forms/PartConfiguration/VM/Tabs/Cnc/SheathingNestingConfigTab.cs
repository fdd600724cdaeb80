/*
 * Defines the sheathing nesting tab on TreeViewTabProviderBase rather than the
 * MouseMoveChangeImageTabBase used by the other CNC tabs. Its constructor therefore sets only the
 * tag and two captions, each localized from a caller-supplied key and default text. It assigns no
 * image path and makes no SetDefaultImages call.
 */
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class SheathingNestingConfigTab : TreeViewTabProviderBase
    {
        #region Constructors

        public SheathingNestingConfigTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            TAG = "SheathingNestingTab";
            DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
        }

        #endregion
    }
}
