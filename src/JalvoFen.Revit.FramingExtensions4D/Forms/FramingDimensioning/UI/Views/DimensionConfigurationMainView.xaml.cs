/*
 * Hosts a DimensionConfigurationMainViewModel in a dialog, asks it to Load once the window has
 * loaded, and links the two close paths. A close raised by the view model returns its result, and
 * any other close reports false and calls the view model's CloseView(false).
 */
using System;
using System.ComponentModel;
using System.Windows;
using JalvoFen.Common.UI.ViewInitialization;
using JalvoFen.Common.UI.ViewInitialization.ViewInitiliazers;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using JalvoFen.Wpf.Preload;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class DimensionConfigurationMainView : Window
    {
        public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel)
            : this(viewModel, new EmptyViewInitializer())
        {
        }

        public DimensionConfigurationMainView(DimensionConfigurationMainViewModel viewModel,
            IViewInitializer viewInitializer)
        {
            // Runs before InitializeComponent, so whatever it loads is in place when the XAML is
            // built.
            Preloader.Load();
            InitializeComponent();
            viewInitializer.InitializeView(this);

            DataContext = viewModel;
            Loaded += Load;
            viewModel.Close += CloseView;
            Closing += ViewClosing;
        }

        void ViewClosing(object sender, CancelEventArgs e)
        {
            // Removing both handlers before calling CloseView(false) keeps any Close it raises
            // from looping back here.
            Closing -= ViewClosing;
            ((DimensionConfigurationMainViewModel) DataContext).Close -= CloseView;
            ((DimensionConfigurationMainViewModel) DataContext).CloseView(false);

            DialogResult = false;
            DataContext = null;
        }

        private void CloseView(bool result)
        {
            Closing -= ViewClosing;
            ((DimensionConfigurationMainViewModel) DataContext).Close -= CloseView;

            DialogResult = result;
            Close();
        }

        private void Load(object sender, EventArgs args)
        {
            // Unhooked first so the view model's Load runs only once per view, even if Loaded
            // fires again.
            Loaded -= Load;
            ((DimensionConfigurationMainViewModel) DataContext).Load();
        }
    }
}
