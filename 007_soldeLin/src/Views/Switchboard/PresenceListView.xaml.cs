/*
 * Code-behind for a presence list control that rebuilds its displayed view whenever ItemsSource,
 * ShowUnregisteredExtensions, SortMode or ViewMode changes. Each rebuild creates a new filtered
 * and sorted ListCollectionView and publishes it through PresenceViewSource, which the XAML can
 * bind to because the layout root's DataContext is the control itself. Mouse handlers act on the
 * clicked item container: a double-click calls a contact, and a click on a group header selects
 * all of that group's members. The context menu is rebuilt each time it opens, and a copy command
 * puts prefix plus extension on the clipboard. The control's width picks the "Stack" or "Wrap"
 * visual state.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient.Presence;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Switchboard;
using Telerik.Windows.Controls;

namespace _soldeLin.Views.Switchboard
{
    public partial class PresenceListView
    {
        #region Properties

        /// <summary>
        /// Copy of ShowUnregisteredExtensions taken at the start of each Refresh. The filter lambda
        /// reads this field for every item, so the filter follows the value as of the last rebuild.
        /// </summary>
        private bool _showUnregisteredExtensions;

        /// <summary>
        /// Output of Refresh, with no change callback. It holds the view the list displays, and is
        /// null when ItemsSource cannot create views.
        /// </summary>
        public static readonly DependencyProperty PresenceViewSourceProperty =
            DependencyProperty.Register("PresenceViewSource",
                typeof(ICollectionView), typeof(PresenceListView),
                new FrameworkPropertyMetadata(null));

        public ICollectionView PresenceViewSource
        {
            get { return (ICollectionView)GetValue(PresenceViewSourceProperty); }
            set { SetValue(PresenceViewSourceProperty, value); }
        }

        /// <summary>
        /// Input list. Refresh only builds a view when this object implements
        /// ICollectionViewFactory; for any other value, including null, PresenceViewSource becomes
        /// null.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource",
                typeof(IList), typeof(PresenceListView),
                new FrameworkPropertyMetadata(null, Refresh));

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty ShowUnregisteredExtensionsProperty =
            DependencyProperty.Register("ShowUnregisteredExtensions",
                typeof(bool), typeof(PresenceListView),
                new FrameworkPropertyMetadata(false, Refresh));

        public bool ShowUnregisteredExtensions
        {
            get { return (bool)GetValue(ShowUnregisteredExtensionsProperty); }
            set { SetValue(ShowUnregisteredExtensionsProperty, value); }
        }

        /// <summary>
        /// Passed to the switchboard comparer, so a change re-sorts the view. It defaults to
        /// ordering by extension.
        /// </summary>
        public static readonly DependencyProperty SortModeProperty =
            DependencyProperty.Register("SortMode",
                typeof(PresenceColumnOrder), typeof(PresenceListView),
                new FrameworkPropertyMetadata(PresenceColumnOrder.Extension, Refresh));

        public PresenceColumnOrder SortMode
        {
            get { return (PresenceColumnOrder)GetValue(SortModeProperty); }
            set { SetValue(SortModeProperty, value); }
        }

        /// <summary>
        /// Has no change callback, so changing it never rebuilds the view.
        /// </summary>
        public static readonly DependencyProperty WrapPanelOrientationProperty =
            DependencyProperty.Register("WrapPanelOrientation",
                typeof(Orientation), typeof(PresenceListView),
                new FrameworkPropertyMetadata(Orientation.Vertical));

        public Orientation WrapPanelOrientation
        {
            get { return (Orientation)GetValue(WrapPanelOrientationProperty); }
            set { SetValue(WrapPanelOrientationProperty, value); }
        }

        /// <summary>
        /// Grouped by default. Leaving Grouped mode drops every item that is not a presence entry,
        /// such as group headers.
        /// </summary>
        public static readonly DependencyProperty ViewModeProperty =
            DependencyProperty.Register("ViewMode",
                typeof(ViewMode), typeof(PresenceListView),
                new FrameworkPropertyMetadata(ViewMode.Grouped, Refresh));

        public ViewMode ViewMode
        {
            get { return (ViewMode)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        #endregion

        /// <summary>
        /// Change callback shared by the four input properties; it forwards to the instance Refresh
        /// on every change.
        /// </summary>
        private static void Refresh(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as PresenceListView).Refresh();
        }

        /// <summary>
        /// Builds a fresh view each time rather than editing the previous one, so the old view
        /// keeps its own filter and sort.
        /// </summary>
        private void Refresh()
        {
            _showUnregisteredExtensions = ShowUnregisteredExtensions;
            var collectionViewFactory = ItemsSource as ICollectionViewFactory;
            if (collectionViewFactory != null)
            {
                var cv = collectionViewFactory.CreateView() as ListCollectionView;
                // Deferring means the filter and sort are applied in one refresh when the block is
                // disposed, not once per assignment.
                using (cv.DeferRefresh())
                {
                    // Captured once per rebuild; the lambda uses this value even if ViewMode
                    // changes later, until the next Refresh replaces the view.
                    var groupedView = ViewMode == ViewMode.Grouped;
                    cv.Filter = item =>
                    {
                        var info = item as UserPresenceInfo;
                        // Items that are not presence entries are dropped in flat mode. In grouped
                        // mode they are kept unless they are a contact group whose IsEnabled is
                        // false; an item that is neither a presence entry nor a group is kept.
                        if (info == null)
                        {
                            if (!groupedView) return false;
                            var group = item as IContactGroup;
                            return group == null || group.IsEnabled;
                        }
                        // Example: an unregistered entry in an enabled group is shown only when
                        // unregistered extensions are shown. Any entry in a disabled group is
                        // always hidden.
                        return info.Group.IsEnabled && (_showUnregisteredExtensions || info.IsRegistered);
                    };

                    // The comparer depends on both the sort mode and whether the view is grouped.
                    cv.CustomSort = PresenceUtils.CreateSwitchboardComparer(SortMode, groupedView);
                }
                // Published after the deferral ends, so anything bound to it receives a view that
                // has already been filtered and sorted.
                PresenceViewSource = cv;
            }
            else
            {
                PresenceViewSource = null;
            }
        }

        public PresenceListView()
        {
            InitializeComponent();
            // Makes XAML bindings under LayoutRoot resolve against this control's dependency
            // properties.
            LayoutRoot.DataContext = this;
            // The Loaded handler applies the first visual state, which UpdateVisualState skips
            // before load.
            Loaded += OnLoaded;
        }

        private void RadListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var listBox = sender as RadListBox;
            if (listBox == null) return;

            // Walks up from the element actually clicked to the list item container that holds it.
            // A click on empty space yields null and is ignored.
            var container = ItemsControl.ContainerFromElement(listBox, e.OriginalSource as DependencyObject) as ContentControl;
            if (container != null)
            {
                var contact = container.DataContext as UserPresenceInfo;
                if (contact != null)
                {
                    // Only presence entries are called. A double-click on any container, including
                    // a group header, is still marked handled.
                    UserPresenceCommands.CallCommand.Execute(contact);
                }
                e.Handled = true;
            }
        }


        /// <summary>
        /// Runs in the preview phase so that marking the event handled stops the list box's own
        /// selection of the header item.
        /// </summary>
        private void PresenceListBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var listBox = sender as RadListBox;
            if (listBox == null) return;

            var container = ItemsControl.ContainerFromElement(listBox, e.OriginalSource as DependencyObject) as ContentControl;
            if (container != null)
            {
                var group = container.DataContext as IContactGroup;
                if (group != null)
                {
                    listBox.SelectedItems.Clear();
                    // Reads SourceCollection, not the filtered view, so entries hidden by the
                    // filter, such as unregistered ones, are selected too.
                    foreach (var info in PresenceViewSource.SourceCollection.OfType<UserPresenceInfo>()
                            .Where(x => x.GroupKey == group.GroupKey))
                    {
                        listBox.SelectedItems.Add(info);
                    }
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The colleague menu: the presence items for the clicked colleague and the selection, then
        /// block or unblock chat and copy the number. A click off a colleague opens no menu.
        /// </summary>
        private void presenceContextMenu_Opening(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            var clickedItem = presenceContextMenu.GetClickedElement<ListBoxItem>();
            var info = clickedItem?.DataContext as UserPresenceInfo;
            if (info == null)
            {
                // Handling the opening event keeps the menu closed.
                e.Handled = true;
                return;
            }
            // A new item list is built on every opening, so the menu reflects the current click
            // and the current selection.
            var items = ContextMenuHelper.CreateEmptyContextMenu();
            var helper = ContextMenuHelper.Create();
            helper.PopulatePresenceContextMenu(items, info, PresenceListBox.SelectedItems.OfType<UserPresenceInfo>().ToList());
            helper.AddChatBlockMenuItem(items, info);
            // Copies the same text as the copy command: the entry's prefix followed by its
            // extension number.
            helper.AddCopyToClipboardMenuItem(items, info.GetPrefix() + info.ExtensionNumber);
            presenceContextMenu.ItemsSource = items;
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is always enabled; the Executed handler decides whether anything is
            // copied.
            e.CanExecute = true;
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var listBox = sender as RadListBox;
            if (listBox == null) return;

            var info = listBox.SelectedItem as IUserPresenceInfo;
            // SelectedItem is non-null only with a selection, so this copies only when exactly one
            // entry is selected. A multi-selection copies nothing.
            if (info != null && listBox.SelectedItems.Count <= 1)
            {
                ClipboardHelper.SetText(info.GetPrefix() + info.ExtensionNumber);
            }
        }

        private void UpdateVisualState(double width)
        {
            // Skipped before load; OnLoaded applies the state once the control has a width.
            if (IsLoaded)
            {
                // Example: at a width of 300 the control uses "Stack", and at 304 or more it uses
                // "Wrap".
                VisualStateManager.GoToState(this, width < 304 ? "Stack" : "Wrap", false);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var element = sender as FrameworkElement;
            UpdateVisualState(element.ActualWidth);
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateVisualState(e.NewSize.Width);
        }
    }
}
