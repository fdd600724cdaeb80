using System.Windows;
using System.Windows.Controls;

namespace JalvoFen.CommonControls.UI.TreeConfiguration
{
    /// <summary>Gives a page's item in the tree the style keyed by the page's class name and "Item", where there is one.</summary>
    public class TabItemStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container) =>
            item == null ? null : (container as FrameworkElement)?.TryFindResource(item.GetType().Name + "Item") as Style;
    }
}
