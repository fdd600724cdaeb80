/*
 * Code-behind for a XAML-defined window whose only added code is a constructor that runs a preload
 * step before building the UI.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Interaction logic for MultiSelectWindow.xaml
    /// </summary>
    public partial class MultiSelectWindow
    {
        public MultiSelectWindow()
        {
            // Runs before InitializeComponent, so whatever it loads is in place before the markup
            // is parsed and the UI is built.
            JalvoFen.Wpf.Preload.Preloader.Load();
            InitializeComponent();
        }
    }
}
