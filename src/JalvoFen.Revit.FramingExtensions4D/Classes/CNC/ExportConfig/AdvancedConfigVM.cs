using System.Collections.ObjectModel;
using System.Linq;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using JalvoFen.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc;
using JalvoFen.Wpf.Extensions.EventsHandlers.WeakAction;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// The CNC export configuration window: its fixed pages, and siding nailing pages that the user adds after
    /// one another and removes down to one.
    /// </summary>
    public class AdvancedConfigVM
    {
        public const string SidingNailingTag = "SidingNailingTab";

        public AdvancedConfigVM()
        {
            Tabs = new ObservableCollection<TreeViewTabProviderBase>
            {
                new ElementNamingConfigTab(),
                new ExteriorSheatingNailingTab("globalCaptionExteriorSheathingNailing", "Exterior Sheathing Nailing", "globalCaptionNailingSettings", "Nailing Settings"),
                new InteriorSheatingNailingTab("globalCaptionInteriorSheathingNailing", "Interior Sheathing Nailing", "globalCaptionNailingSettings", "Nailing Settings"),
                new MembraneNailingConfigTab(), new PadsNailingConfigTab(), new RotatedPlatesNailingConfigTab(), new NailersMarkingConfigTabProvider(),
            };
            Tabs.Add(CreateSidingNailingTab());
        }

        public string Title { get; } = FramingLocalizationUtils.GetString("globalCaptionCncExportConfiguration", "CNC Export Configuration");

        public ObservableCollection<TreeViewTabProviderBase> Tabs { get; }

        private TreeViewTabProviderWithAddRemove CreateSidingNailingTab()
        {
            return AddRemoveConfigurationTabBuilder.InitNew()
                .SetTagName(SidingNailingTag)
                .SetDisplayName(FramingLocalizationUtils.GetString("globalCaptionSidingNailing", "Siding Nailing"))
                .SetAddTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(AddSidingNailingTab))
                .SetRemoveTabAction(new WeakAction<TreeViewTabProviderWithAddRemove>(RemoveSidingNailingTab))
                .Build();
        }

        private void AddSidingNailingTab(TreeViewTabProviderWithAddRemove after) => Tabs.Insert(Tabs.IndexOf(after) + 1, CreateSidingNailingTab());

        private void RemoveSidingNailingTab(TreeViewTabProviderWithAddRemove tab)
        {
            if (Tabs.Count(t => t.TAG == SidingNailingTag) > 1) Tabs.Remove(tab);
        }
    }
}
