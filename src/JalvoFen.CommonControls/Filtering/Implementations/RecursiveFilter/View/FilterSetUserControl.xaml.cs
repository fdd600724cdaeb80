using System.Windows.Controls;

namespace JalvoFen.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterSetUserControl : UserControl
    {
        /// <summary>
        /// The auto-size and fixed-size variants each load their own XAML; without
        /// InitializeComponent their grids stay unbuilt.
        /// </summary>
        public FilterSetUserControl()
        {
            InitializeComponent();
        }
    }

    public partial class FilterSetUserControlAutoSize : UserControl
    {
        public FilterSetUserControlAutoSize()
        {
            InitializeComponent();
        }
    }
    public partial class FilterSetUserControlFixedSize : UserControl
    {
        public FilterSetUserControlFixedSize()
        {
            InitializeComponent();
        }
    }
}
