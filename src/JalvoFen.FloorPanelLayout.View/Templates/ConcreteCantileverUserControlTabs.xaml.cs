/*
 * Code-behind for a tab-based user control. Its constructor does nothing except load the XAML
 * through InitializeComponent.
 */
using JalvoFen.SplitExtentions.View.Converters;
using System.Windows;
using System.Windows.Controls;
using JalvoFen.Wpf.Styles.CustomTemplates.TabControls;

namespace JalvoFen.FloorPanelLayout.View.Templates
{
    public partial class ConcreteCantileverUserControlTabs : UserControl
    {
        public ConcreteCantileverUserControlTabs()
        {
            InitializeComponent();
        }
    }
}
