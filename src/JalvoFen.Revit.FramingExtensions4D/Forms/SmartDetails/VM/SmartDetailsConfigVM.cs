using System.Collections.ObjectModel;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using JalvoFen.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using JalvoFen.Wpf.Extensions.EventsHandlers.WeakAction;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.SmartDetails.VM
{
    /// <summary>
    /// The smart details window: pages of details on the end faces and on the side faces of framing points. A
    /// page adds another of its kind after it, up to ten pages, and removes itself while another page is left.
    /// </summary>
    public class SmartDetailsConfigVM
    {
        public const int MaxTabs = 10;

        public SmartDetailsConfigVM()
        {
            Tabs = new ObservableCollection<TreeViewTabProviderBase>
            {
                new PointEndFacesTab(AddAction(), RemoveAction(), new WeakFunc<bool>(CanAddTab), new WeakFunc<bool>(CanRemoveTab)),
                new PointSideFacesTab(AddAction(), RemoveAction(), new WeakFunc<bool>(CanAddTab), new WeakFunc<bool>(CanRemoveTab)),
            };
        }

        public string Title { get; } = FramingLocalizationUtils.GetString("globalCaptionSmartDetails", "Smart Details");

        public ObservableCollection<TreeViewTabProviderBase> Tabs { get; }

        private WeakAction<TreeViewTabProviderWithAddRemove> AddAction() => new WeakAction<TreeViewTabProviderWithAddRemove>(AddTab);

        private WeakAction<TreeViewTabProviderWithAddRemove> RemoveAction() => new WeakAction<TreeViewTabProviderWithAddRemove>(RemoveTab);

        private bool CanAddTab() => Tabs.Count < MaxTabs;

        private bool CanRemoveTab() => Tabs.Count > 1;

        private void AddTab(TreeViewTabProviderWithAddRemove after)
        {
            var tab = after is PointEndFacesTab
                ? (TreeViewTabProviderBase)new PointEndFacesTab(AddAction(), RemoveAction(), new WeakFunc<bool>(CanAddTab), new WeakFunc<bool>(CanRemoveTab))
                : new PointSideFacesTab(AddAction(), RemoveAction(), new WeakFunc<bool>(CanAddTab), new WeakFunc<bool>(CanRemoveTab));
            Tabs.Insert(Tabs.IndexOf(after) + 1, tab);
        }

        private void RemoveTab(TreeViewTabProviderWithAddRemove tab) => Tabs.Remove(tab);
    }
}
