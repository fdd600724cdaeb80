using System.Windows;

namespace JalvoFen.CommonControls.Notification
{
    public partial class NotificationWindow : Window
    {
        public NotificationWindow()
        {
            // Loads the XAML layout; without it the window stays empty.
            InitializeComponent();
        }
    }
}
