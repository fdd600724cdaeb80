using JalvoFen.CommonControls.UI.RepositoriesUI.RepositoryPath.ViewModel;
using JalvoFen.CommonControls.UI.UserSettings;

namespace JalvoFen.CommonControls.UI.RepositoriesUI.RepositoryPath.View
{
    /// <summary>Builds the dialog that chooses where configurations are kept, or only the reader of its settings.</summary>
    public class ConfigurePathsShower
    {
        private string _repositoryDirectory;
        private string _initialPersonalPath;
        private string _title;
        private string _header;

        public ConfigurePathsShower SetRepositoryDirectory(string repositoryDirectory)
        {
            _repositoryDirectory = repositoryDirectory;
            return this;
        }

        public ConfigurePathsShower SetInitialPersonalPath(string initialPersonalPath)
        {
            _initialPersonalPath = initialPersonalPath;
            return this;
        }

        public ConfigurePathsShower SetTitle(string title)
        {
            _title = title;
            return this;
        }

        public ConfigurePathsShower SetMainOuterGroupBoxHeader(string header)
        {
            _header = header;
            return this;
        }

        public RepositorySettingsProvider CreateDockSettingsProvider() => new RepositorySettingsProvider(_repositoryDirectory);

        /// <summary>True when the user saved a folder.</summary>
        public bool ShowDialog()
        {
            var viewModel = new ConfigurePathsViewModel(CreateDockSettingsProvider(), _initialPersonalPath) { Title = _title, Header = _header };
            return new ConfigurePathsWindow { DataContext = viewModel }.ShowDialog() == true;
        }
    }
}
