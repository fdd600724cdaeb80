/*
 * Code-behind for a user control that adds no logic of its own; the constructor only builds the
 * XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// Логика взаимодействия для NewAndDeleteButtonControlVertical.xaml
    /// </summary>
    public partial class NewAndDeleteButtonControlVertical : UserControl
    {
        public NewAndDeleteButtonControlVertical()
        {
            InitializeComponent();
        }
    }
}
