/*
 * Defines the position marking tab, whose tag is the class name without its Provider suffix; any
 * lookup by tag must use that shorter form. The constructor assigns the tag, a localized caption
 * with an English default, and the CNC image folder and nailers marking base name, then calls
 * SetDefaultImages. RefreshTabImages takes an AdvancedConfigVM and changes nothing.
 */
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class NailersMarkingConfigTabProvider : MouseMoveChangeImageTabBase
    {
        #region Constructors

        public NailersMarkingConfigTabProvider()
        {
            TAG = "NailersMarkingConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionNailersMarking", "Position Marking");
            BaseImagePath = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "NailersMarking_Tab";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings) { }

        #endregion
    }
}
