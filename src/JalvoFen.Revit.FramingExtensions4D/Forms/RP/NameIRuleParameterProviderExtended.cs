using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
using JalvoFen.Wpf.Extensions.ObservableCollections;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>A node of the framing settings tree: a page of the tree window, with its icon, visibility and rule rows.</summary>
    public class NameIRuleParameterProviderExtended : TreeViewTabProviderBase
    {
        private string _imageResourceName;
        private bool _isVisible = true;

        public NameIRuleParameterProviderExtended(string tag, params IRuleParameterExtendedProvider[] rows)
        {
            TAG = tag;
            DisplayName = tag;
            RuleParamProvider = new ObservableCollectionEx<IRuleParameterExtendedProvider>(rows);
        }

        /// <summary>The caption of the node, as the tree shows it.</summary>
        public string Name
        {
            get => DisplayName;
            set => DisplayName = value;
        }

        public string ImageResourceName
        {
            get => _imageResourceName;
            set { _imageResourceName = value; OnPropertyChanged(); }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set { _isVisible = value; OnPropertyChanged(); }
        }

        public ObservableCollectionEx<IRuleParameterExtendedProvider> RuleParamProvider { get; }
    }
}
