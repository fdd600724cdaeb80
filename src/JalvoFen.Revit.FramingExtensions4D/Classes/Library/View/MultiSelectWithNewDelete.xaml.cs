/*
 * Code-behind for a user control that defines no members besides a constructor, which builds the
 * layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Логика взаимодействия для MultiSelectWithNewDelete.xaml
    /// </summary>
    public partial class MultiSelectWithNewDelete : UserControl
    {
        public MultiSelectWithNewDelete()
        {
            InitializeComponent();
        }
    }
}
