/*
 * WPF user control whose only logic is loading the layout declared in its paired XAML markup.
 */
using System.Windows.Controls;

namespace JalvoFen.CommonControls.UI.ItemsSelection
{
    /// <summary>
    /// Interaction logic for SimpleMultiSelectionUserControl.xaml
    /// </summary>
    public partial class SimpleMultiSelectionUserControl : UserControl
    {
        public SimpleMultiSelectionUserControl()
        {
            // Builds the XAML-declared content; without it the control would render empty.
            InitializeComponent();
        }
    }
}
