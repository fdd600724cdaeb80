using System.Windows.Controls;

namespace JalvoFen.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterRuleUserControl : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the search-by, criteria and search text boxes.
        /// </summary>
        public FilterRuleUserControl()
        {
            InitializeComponent();
        }
    }
}
