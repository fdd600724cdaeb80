using System.Windows;
using System.Windows.Controls;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;

namespace JalvoFen.CommonControls.UI.TreeConfiguration
{
    /// <summary>Shows a page with the template keyed by its TAG, else with "DefaultTabTemplate".</summary>
    public class TabTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;
            var tag = (item as TreeViewTabProviderBase)?.TAG;
            return (tag == null ? null : element?.TryFindResource(tag) as DataTemplate)
                ?? element?.TryFindResource("DefaultTabTemplate") as DataTemplate;
        }
    }
}
