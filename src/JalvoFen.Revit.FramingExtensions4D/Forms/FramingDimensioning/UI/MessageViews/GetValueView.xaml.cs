using System.Windows;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViewModels;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.MessageViews
{
    /// <summary>Asks for a name; closes with the view model's answer.</summary>
    public partial class GetValueView : Window
    {
        public GetValueView(GetValueViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.Close += result => DialogResult = result;
        }
    }
}
