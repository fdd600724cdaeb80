/*
 * Builds this user control's XAML-defined content; it has no code-behind logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class DimensionConfigurationView : UserControl
    {
        public DimensionConfigurationView() => InitializeComponent();
    }
}
