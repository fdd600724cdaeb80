using System.Windows;
using System.Windows.Controls;
using JalvoFen.CollectionExtensions.Extensions;
using JalvoFen.Revit.Extentions.Views;
using JalvoFen.ElementExtentions.ElementExtentions;
using JalvoFen.Wpf.Extensions.Extensions;
using MessageBoxEx;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectWindow.xaml
    /// </summary>
    public partial class MultiSelectWindow
    {
        public MultiSelectWindow()
        {
            // Shared UI resources are loaded first so the XAML built by InitializeComponent can
            // find them.
            JalvoFen.Wpf.Preload.Preloader.Load();
            InitializeComponent();
        }
    }
}
