using JalvoFen.CommonControls.UI.UserSettings;

namespace JalvoFen.CommonControls.UI.RepositoriesUI.RepositoryPath.ViewModel
{
    /// <summary>Reads the saved repository settings of a directory.</summary>
    public class ConfigurePathsController
    {
        private string _directoryPath;

        public static ConfigurePathsController Create() => new ConfigurePathsController();

        public ConfigurePathsController SetDirectoryPath(string directoryPath)
        {
            _directoryPath = directoryPath;
            return this;
        }

        public string GetActiveLocation() => new RepositorySettingsProvider(_directoryPath).Load().ActiveLocation;
    }
}
