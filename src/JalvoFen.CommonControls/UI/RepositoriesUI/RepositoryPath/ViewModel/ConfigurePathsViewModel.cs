using System.Collections.ObjectModel;
using JalvoFen.CommonControls.UI.UserSettings;

namespace JalvoFen.CommonControls.UI.RepositoriesUI.RepositoryPath.ViewModel
{
    /// <summary>The choice of the folder where configurations are kept: a known one, or a new one typed in.</summary>
    public class ConfigurePathsViewModel
    {
        private readonly RepositorySettingsProvider _provider;
        private readonly RepositorySettings _settings;

        public ConfigurePathsViewModel(RepositorySettingsProvider provider, string initialPersonalPath)
        {
            _provider = provider;
            _settings = provider.Load();
            Locations = new ObservableCollection<string>(_settings.Configs);
            ActiveLocation = _settings.ActiveLocation ?? initialPersonalPath;
        }

        public string Title { get; set; }
        public string Header { get; set; }
        public ObservableCollection<string> Locations { get; }
        public string ActiveLocation { get; set; }

        /// <summary>Keeps the chosen folder as the active one, adding it to the known folders.</summary>
        public void Save()
        {
            if (!_settings.Configs.Contains(ActiveLocation)) _settings.Configs.Add(ActiveLocation);
            _settings.ActiveLocation = ActiveLocation;
            _provider.Save(_settings);
        }
    }
}
