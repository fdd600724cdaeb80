// Stand-in for gong-wpf-dragdrop's GongSolutions.Wpf.DragDrop.DragDrop: an items control marked as drag
// source and drop target lets the user drag its items to another place in its own list.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GongSolutions.Wpf.DragDrop
{
    public static class DragDrop
    {
        public static readonly DependencyProperty IsDragSourceProperty = DependencyProperty.RegisterAttached(
            "IsDragSource", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.RegisterAttached(
            "IsDropTarget", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDropTargetChanged));

        public static void SetIsDragSource(UIElement target, bool value) => target.SetValue(IsDragSourceProperty, value);

        public static void SetIsDropTarget(UIElement target, bool value) => target.SetValue(IsDropTargetProperty, value);

        private static void OnIsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ItemsControl list && (bool)e.NewValue) list.PreviewMouseMove += StartDrag;
        }

        private static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ItemsControl list) || !(bool)e.NewValue) return;
            list.AllowDrop = true;
            list.Drop += DropItem;
        }

        private static object ItemAt(ItemsControl list, DependencyObject source) =>
            ItemsControl.ContainerFromElement(list, source) is FrameworkElement container ? list.ItemContainerGenerator.ItemFromContainer(container) : null;

        private static void StartDrag(object sender, MouseEventArgs e)
        {
            var list = (ItemsControl)sender;
            var item = e.LeftButton == MouseButtonState.Pressed ? ItemAt(list, (DependencyObject)e.OriginalSource) : null;
            if (item != null) System.Windows.DragDrop.DoDragDrop(list, new DataObject(typeof(DragDrop), item), DragDropEffects.Move);
        }

        private static void DropItem(object sender, DragEventArgs e)
        {
            var list = (ItemsControl)sender;
            var item = e.Data.GetData(typeof(DragDrop));
            if (!(list.ItemsSource is IList items) || item == null || !items.Contains(item)) return;
            var target = ItemAt(list, (DependencyObject)e.OriginalSource);
            items.Remove(item);
            items.Insert(target == null ? items.Count : items.IndexOf(target), item);
        }
    }
}
