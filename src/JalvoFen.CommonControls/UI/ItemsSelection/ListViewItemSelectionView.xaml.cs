/*
 * Code-behind for a XAML view whose only logic is building its markup-defined content when
 * constructed.
 */
using System.Diagnostics.CodeAnalysis;

namespace JalvoFen.CommonControls.UI.ItemsSelection
{
    /// <summary>
    /// ListViewItemSelectionView.xaml 的交互逻辑
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedType.Global")]
    public partial class ListViewItemSelectionView
    {
        public ListViewItemSelectionView()
        {
            // Loads the XAML-declared content; any element declared in the markup is unset until
            // this call returns.
            InitializeComponent();
        }
    }
}
