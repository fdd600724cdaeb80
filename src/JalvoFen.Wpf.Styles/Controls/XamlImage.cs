using System.Windows.Controls;

namespace JalvoFen.Wpf.Styles.Controls
{
    /// <summary>A vector icon: its template is the picture, so setting another icon template changes the picture.</summary>
    public class XamlImage : Control
    {
    }
}
