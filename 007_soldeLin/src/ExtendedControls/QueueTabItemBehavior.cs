/*
 * Attached behavior that keeps a Selector, such as a tab control, from showing with nothing
 * selected. Setting QueueTabItem to true on an element hooks its Loaded and Unloaded events, and
 * setting it to false unhooks them. On load, if the element's Selector ancestor has no selection,
 * the element's DataContext becomes its selected item. On unload, the ancestor falls back to its
 * first item if it has lost its selection and still has items.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;

namespace _soldeLin.ExtendedControls
{
    internal class QueueTabItemBehavior
    {
        public static readonly DependencyProperty QueueTabItemProperty =
            DependencyProperty.RegisterAttached("QueueTabItem", typeof(bool), typeof(QueueTabItemBehavior), new UIPropertyMetadata(false, OnTabItemPropertyChanged));

        public static bool GetQueueTabItem(DependencyObject obj)
        {
            return (bool)obj.GetValue(QueueTabItemProperty);
        }

        public static void SetQueueTabItem(DependencyObject obj, bool value)
        {
            obj.SetValue(QueueTabItemProperty, value);
        }

        private static void OnTabItemPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var item = sender as FrameworkElement;
            if (item == null) return;

            // The callback runs only when the value actually changes, so the handlers are never
            // attached twice. The handlers are static, so the -= calls remove the same delegates
            // that were added.
            if ((bool)e.NewValue)
            {
                item.Loaded += Item_Loaded;
                item.Unloaded += Item_Unloaded;
            }
            else
            {
                item.Loaded -= Item_Loaded;
                item.Unloaded -= Item_Unloaded;
            }
        }

        private static void Item_Loaded(object sender, RoutedEventArgs e)
        {
            var item = sender as FrameworkElement;
            if (item == null) return;

            EnsureSelected(item);
        }

        private static void Item_Unloaded(object sender, RoutedEventArgs e)
        {
            var item = sender as FrameworkElement;
            if (item == null) return;

            var tabControl = item.GetVisualParent<Selector>();
            // tabControl is statically typed as Selector, so this calls the overload that selects
            // index 0, not the one that selects by DataContext.
            EnsureSelected(tabControl);
        }

        private static void EnsureSelected(FrameworkElement selection)
        {
            var tabControl = selection.GetVisualParent<Selector>();
            if (tabControl != null && tabControl.SelectedItem == null)
            {
                tabControl.SelectedItem = selection.DataContext;
            }
        }

        private static void EnsureSelected(Selector pages)
        {
            if (pages != null && pages.SelectedItem == null && pages.Items.Count > 0)
            {
                pages.SelectedIndex = 0;
            }
        }
    }
}
