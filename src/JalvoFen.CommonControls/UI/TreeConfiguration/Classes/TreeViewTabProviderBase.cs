using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace JalvoFen.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// One page of the tree configuration window: its caption in the tree, the title of its group box, and
    /// the TAG that names the template the page shows with.
    /// </summary>
    public class TreeViewTabProviderBase : INotifyPropertyChanged
    {
        private string _displayName;
        private string _groupBoxDisplayName;

        public event PropertyChangedEventHandler PropertyChanged;

        public string TAG { get; set; }

        public string DisplayName
        {
            get => _displayName;
            set { _displayName = value; OnPropertyChanged(); }
        }

        public string GroupBoxDisplayName
        {
            get => _groupBoxDisplayName;
            set { _groupBoxDisplayName = value; OnPropertyChanged(); }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
