/*
 * Code-behind for a user control with no logic beyond its constructor, which only loads the
 * control's layout from XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Логика взаимодействия для NewAndDeleteButtonControl.xaml
    /// </summary>
    public partial class NewAndDeleteButtonControl : UserControl
    {
        public NewAndDeleteButtonControl()
        {
            InitializeComponent();
        }
    }
}
