/*
 * Shows a details view model in a dialog window, runs the supplied initializer on it, and closes
 * with the result the view model passes through its Close event.
 */
using System.ComponentModel;
using System.Windows;
using JalvoFen.Common.UI.ViewInitialization;
using JalvoFen.Common.UI.ViewInitialization.ViewInitiliazers;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using JalvoFen.Wpf.Preload;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class ConfigurationSelectionMainView : Window
    {
        public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel)
            : this(viewModel, new EmptyViewInitializer())
        {
        }

        public ConfigurationSelectionMainView(ViewModelBaseForDetails viewModel, IViewInitializer viewInitializer)
        {
            Preloader.Load();
            InitializeComponent();
            viewInitializer.InitializeView(this);

            DataContext = viewModel;
            viewModel.Close += CloseView;
            Closing += ViewClosing;
        }

        /// <summary>
        /// Detaches from the view model on any close, so a window closed by the user does not stay
        /// attached to it; DialogResult is left unset here.
        /// </summary>
        void ViewClosing(object sender, CancelEventArgs e)
        {
            ((ConfigurationSelectionMainViewModel) DataContext).Close -= CloseView;
        }

        /// <summary>
        /// Closing afterwards runs ViewClosing again, where removing the already removed handler
        /// has no effect.
        /// </summary>
        void CloseView(bool result)
        {
            ((ConfigurationSelectionMainViewModel) DataContext).Close -= CloseView;
            DialogResult = result;
            Close();
        }
    }
}
