using System.Windows;
using JalvoFen.CommonControls.UI.RepositoriesUI.RepositoryPath.ViewModel;

namespace JalvoFen.CommonControls.UI.RepositoriesUI.RepositoryPath.View
{
    public partial class ConfigurePathsWindow : Window
    {
        public ConfigurePathsWindow()
        {
            InitializeComponent();
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            ((ConfigurePathsViewModel)DataContext).Save();
            DialogResult = true;
        }
    }
}
