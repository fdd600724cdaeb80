using System.ComponentModel;
using System.Runtime.CompilerServices;
using JalvoFen.Revit.FramingExtensions4D.Classes.Mark;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.RP
{
    public class RuleParameterProviderExtended : IRuleParameterExtendedProvider, INotifyPropertyChanged
    {
        private string _displayName;
        private string _previewImage;

        public RuleParameterProviderExtended(string tag, string groupName, StudType studsType)
        {
            TAG = tag;
            GroupName = groupName;
            StudsType = studsType;
            _displayName = groupName;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string TAG { get; }
        public string GroupName { get; }
        public StudType StudsType { get; }

        public string DisplayName
        {
            get => _displayName;
            set { _displayName = value; OnPropertyChanged(); }
        }

        public string PreviewImage
        {
            get => _previewImage;
            set { _previewImage = value; OnPropertyChanged(); }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
