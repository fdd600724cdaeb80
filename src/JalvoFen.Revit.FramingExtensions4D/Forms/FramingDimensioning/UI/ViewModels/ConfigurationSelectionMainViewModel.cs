using System.Collections.ObjectModel;
using System.Linq;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model;
using JalvoFen.Revit.FramingDimensioning.DataAccess.Repositories;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViewModels;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViews;
using JalvoFen.Wpf.Extensions.Base;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>The choice of a dimensioning configuration among those kept, or of a new one named by the user.</summary>
    public class ConfigurationSelectionMainViewModel : ViewModelBaseForDetails
    {
        private readonly DimensionConfigurationRepository _repository;
        private string _selectedConfiguration;

        public ConfigurationSelectionMainViewModel(DimensionConfigurationRepository repository, string selectedConfiguration)
        {
            _repository = repository;
            Configurations = new ObservableCollection<string>(repository.GetNames());
            _selectedConfiguration = selectedConfiguration;
            OkCommand = new RelayCommand(p => CloseView(true), p => !string.IsNullOrEmpty(SelectedConfiguration));
            NewCommand = new RelayCommand(p => AskNewConfiguration());
        }

        public ObservableCollection<string> Configurations { get; }

        public string SelectedConfiguration
        {
            get => _selectedConfiguration;
            set
            {
                _selectedConfiguration = value;
                OnPropertyChanged(nameof(SelectedConfiguration));
                OkCommand.OnCanExecuteChanged();
            }
        }

        public RelayCommand OkCommand { get; }
        public RelayCommand NewCommand { get; }

        /// <summary>The dialog that asks a name no configuration has yet.</summary>
        public GetValueViewModel CreateNewNameRequest()
        {
            var request = new GetValueViewModel();
            request.SetReservedValues(Configurations.ToArray());
            return request;
        }

        /// <summary>Keeps an empty configuration of the name given and chooses it.</summary>
        public void AddConfiguration(string name)
        {
            _repository.Save(name, new DimensionConfiguration());
            Configurations.Add(name);
            SelectedConfiguration = name;
        }

        private void AskNewConfiguration()
        {
            var request = CreateNewNameRequest();
            if (new GetValueView(request).ShowDialog() == true) AddConfiguration(request.Value);
        }
    }
}
