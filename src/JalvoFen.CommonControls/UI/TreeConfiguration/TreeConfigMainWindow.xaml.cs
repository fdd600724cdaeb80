using System.Windows;

namespace JalvoFen.CommonControls.UI.TreeConfiguration
{
    /// <summary>
    /// The settings window of a tree of pages: its data context gives Title and Tabs; the page chosen in the
    /// tree shows with the template of its TAG from the window's resources.
    /// </summary>
    public partial class TreeConfigMainWindow : Window
    {
        public TreeConfigMainWindow()
        {
            InitializeComponent();
        }

        private void OnOkClick(object sender, RoutedEventArgs e) => DialogResult = true;
    }
}
