/*
 * A WPF user control that shows a grid of extensions, filtered by search text and ordered by a
 * sort mode. Changing SearchText, ItemsSource or SortMode runs Refresh. Refresh rebuilds the
 * read-only ItemsView through ExtensionViewBuilder and keeps the grid's current selection across
 * the rebuild.
 */
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient;
using _soldeLin.MyPhoneClient.Extensions;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace _soldeLin.Views.Chat
{
    public partial class SelectExtensionsView : UserControl
    {
        public SelectExtensionsView()
        {
            this.InitializeComponent();
            // The control is its own data context, so the XAML under LayoutRoot can bind directly
            // to SearchText, ItemsView and the other properties.
            this.LayoutRoot.DataContext = this;
        }

        public static readonly DependencyProperty SearchTextProperty = 
            DependencyProperty.Register("SearchText", typeof(string), typeof(SelectExtensionsView),  new FrameworkPropertyMetadata(string.Empty, RefreshPropertyChangedCallback));

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>
        /// Registered read-only, so outside code can read or bind ItemsView but only this class or
        /// a subclass can set it, through the key.
        /// </summary>
        private static readonly DependencyPropertyKey ItemsViewPropertyKey =
          DependencyProperty.RegisterReadOnly("ItemsView", typeof(ICollectionView), typeof(SelectExtensionsView), new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty ItemsViewProperty = ItemsViewPropertyKey.DependencyProperty;

        public ICollectionView ItemsView
        {
            get { return (ICollectionView)GetValue(ItemsViewProperty); }
            protected set { SetValue(ItemsViewPropertyKey, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IList), typeof(SelectExtensionsView), new FrameworkPropertyMetadata(null, RefreshPropertyChangedCallback));

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty SortModeProperty =
                  DependencyProperty.Register("SortMode", typeof(PresenceColumnOrder), typeof(SelectExtensionsView), new FrameworkPropertyMetadata(PresenceColumnOrder.Extension, RefreshPropertyChangedCallback));

        public PresenceColumnOrder SortMode
        {
            get { return (PresenceColumnOrder)GetValue(SortModeProperty); }
            set { SetValue(SortModeProperty, value); }
        }

        /// <summary>
        /// WPF calls this only when a property's effective value changes. Setting SearchText to the
        /// string it already holds does not refresh, and the defaults alone never trigger a
        /// refresh.
        /// </summary>
        public static void RefreshPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as SelectExtensionsView).Refresh();
        }

        public void Refresh()
        {
            // ToList copies the selection into a separate list, so it survives the view being
            // replaced.
            var selectedItems = grdChatExtension.SelectedItems.ToList();
            ItemsView = ExtensionViewBuilder.CreateView(ItemsSource, SearchText, SortMode, selectedItems);
            // Each previously selected item is added back so the selection carries over into the
            // new view.
            foreach (var item in selectedItems)
                grdChatExtension.SelectedItems.Add(item);
        }
    }
}
