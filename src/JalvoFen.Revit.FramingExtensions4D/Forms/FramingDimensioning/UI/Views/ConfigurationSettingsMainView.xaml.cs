/*
 * Binds a ConfigurationSettingsMainViewModel to a dialog and keeps the two sides' close paths from
 * triggering each other. A close requested by the view model ends with its result, while any other
 * close calls the view model's CloseView(false) and reports false.
 */
using System.ComponentModel;
using System.Windows;
using JalvoFen.Common.UI.ViewInitialization;
using JalvoFen.Common.UI.ViewInitialization.ViewInitiliazers;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using JalvoFen.Wpf.Preload;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class ConfigurationSettingsMainView : Window
    {
        public ConfigurationSettingsMainView(ConfigurationSettingsMainViewModel viewModel)
            : this(viewModel, new EmptyViewInitializer())
        {
        }

        public ConfigurationSettingsMainView(ConfigurationSettingsMainViewModel viewModel,
            IViewInitializer viewInitializer)
        {
            InitializeComponent();
            viewInitializer.InitializeView(this);

            DataContext = viewModel;
            viewModel.Close += CloseView;
            Closing += ViewClosing;
        }

        /// <summary>
        /// Unsubscribing from Close before calling the view model's CloseView means any Close it
        /// raises cannot reach CloseView here.
        /// </summary>
        void ViewClosing(object sender, CancelEventArgs e)
        {
            Closing -= ViewClosing;

            ((ConfigurationSettingsMainViewModel) DataContext).Close -= CloseView;
            ((ConfigurationSettingsMainViewModel) DataContext).CloseView(false);

            DialogResult = false;
            DataContext = null;
        }

        void CloseView(bool result)
        {
            // Detached first so that Close() does not run ViewClosing, which would overwrite the
            // result with false.
            Closing -= ViewClosing;
            ((ConfigurationSettingsMainViewModel) DataContext).Close -= CloseView;
            DialogResult = result;
            Close();
        }
    }
}
