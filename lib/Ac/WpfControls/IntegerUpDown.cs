using System.Windows.Controls;

namespace Ac.WpfControls
{
    /// <summary>A spin box of whole numbers; the suite only constructs it yet, to load its assembly early.</summary>
    public class IntegerUpDown : Control
    {
    }
}
