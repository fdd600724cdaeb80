/*
 * Builds a user control from XAML, then makes its OrderedMeasureDetails element both a
 * GongSolutions drag source and a drop target; that element exists only after InitializeComponent.
 */
using System.Windows.Controls;
using GongSolutions.Wpf.DragDrop;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    // ReSharper disable once UnusedMember.Global used from XAML
    public partial class MeasureRuleCommonSettingsView : UserControl
    {
        public MeasureRuleCommonSettingsView()
        {
            InitializeComponent();
            DragDrop.SetIsDragSource(OrderedMeasureDetails, true);
            DragDrop.SetIsDropTarget(OrderedMeasureDetails, true);
        }
    }
}
