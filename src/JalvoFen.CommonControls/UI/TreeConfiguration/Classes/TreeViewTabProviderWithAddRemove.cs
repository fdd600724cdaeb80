using JalvoFen.Wpf.Extensions.Base;
using JalvoFen.Wpf.Extensions.EventsHandlers.WeakAction;

namespace JalvoFen.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A page with a picture and with Add and Remove commands: they hand the page to the owner's weakly held
    /// actions, when the owner's guards allow it (no guard allows always; no action disables the command).
    /// </summary>
    public class TreeViewTabProviderWithAddRemove : TreeViewTabProviderBase
    {
        private readonly WeakAction<TreeViewTabProviderWithAddRemove> _addTabAction;
        private readonly WeakAction<TreeViewTabProviderWithAddRemove> _removeTabAction;
        private readonly WeakFunc<bool> _canAddTab;
        private readonly WeakFunc<bool> _canRemoveTab;
        private string _tabInnerImage;

        protected TreeViewTabProviderWithAddRemove() : this(null, null) { }

        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction)
            : this(addTabAction, removeTabAction, null, null) { }

        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
        {
            _addTabAction = addTabAction;
            _removeTabAction = removeTabAction;
            _canAddTab = canAddTab;
            _canRemoveTab = canRemoveTab;
            AddTabCommand = new RelayCommand(p => _addTabAction.Execute(this), p => _addTabAction != null && (_canAddTab?.Execute() ?? true));
            RemoveTabCommand = new RelayCommand(p => _removeTabAction.Execute(this), p => _removeTabAction != null && (_canRemoveTab?.Execute() ?? true));
        }

        public RelayCommand AddTabCommand { get; }
        public RelayCommand RemoveTabCommand { get; }

        public string TabInnerImage
        {
            get => _tabInnerImage;
            set { _tabInnerImage = value; OnPropertyChanged(); }
        }

        public bool TabOutterImageVisible { get; set; } = true;

        /// <summary>The data context of the page's template.</summary>
        public object Data { get; set; }
    }
}
