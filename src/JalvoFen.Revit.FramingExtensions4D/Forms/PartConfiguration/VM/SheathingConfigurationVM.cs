using System.Collections.ObjectModel;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.V;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>The sheathing (part) configuration window: its pages, in the order of the tree.</summary>
    public class SheathingConfigurationVM
    {
        public string Title { get; } = FramingLocalizationUtils.GetString("globalCaptionSheathingConfiguration", "Sheathing Configuration");

        public ObservableCollection<TreeViewTabProviderBase> Tabs { get; } = new ObservableCollection<TreeViewTabProviderBase>
        {
            new TreeWindowTab(FramingLocalizationUtils.GetString("globalCaptionGeneral", "General"), "SheathingGeneralTab"),
            new SheatingLayoutInnerTabProvider(), new SheatingLayoutOuterTabProvider(),
            new SheatingMarkInnerTabProvider(), new SheatingMarkOuterTabProvider(),
            new DivisionProfileInnerTabProvider(), new DivisionProfileOuterTabProvider(),
            new AdditionalOpeningOffsetInnerTabProvider(), new AdditionalOpeningOffsetOutterTabProvider(),
            new SplitSettingsTabProvider(), new SheatingDimensionsTabProvider(),
            new ConnectionTabProvider(),
            new LOutterCornerInnerTabProvider(), new LInnerCornerInnerTabProvider(), new LOuterCornerOuterTabProvider(), new LInnerCornerOuterTabProvider(),
            new VOuterCornerInnerTab(), new VInnerCornerInnerTab(), new VOuterCornerOuterTab(), new VInnerCornerOuterTab(),
            new FreeStartEndInner(), new FreeStartEndOuter(), new FreeEndEndTabProvider(),
            new CncNailingTab(), new ElementIdNameConfigTab(),
            new SheathingNestingConfigTab("globalCaptionSheathingNesting", "Nesting", "globalCaptionSheathingNestingSettings", "Nesting Settings"),
        };
    }
}
