using System.Windows.Controls;

namespace JalvoFen.CommonControls.LoadFamilies
{
    public partial class MultiSelectItemsWithButtonControl : UserControl
    {
        /// <summary>
        /// InitializeComponent creates the dgPersonalLibrary grid declared in XAML.
        /// </summary>
        public MultiSelectItemsWithButtonControl()
        {
            InitializeComponent();
        }
    }
}
