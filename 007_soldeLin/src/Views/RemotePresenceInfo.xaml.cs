/*
 * Shows a group of presence entries in a grid with a search box, and keeps a row selected when the
 * shared collection replaces that row's item. The constructor binds the group to a
 * CollectionViewSource resource and hooks a deferred filter to the search text. Load and unload
 * attach and detach the collection's replacement events, and the Updating and Updated handlers
 * pass the selected item between them through preserveSelectionOn.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.Model;
using _soldeLin.ViewModel;
using Telerik.Windows.Controls;

namespace _soldeLin.Views
{
    public partial class RemotePresenceInfo : UserControl
    {
        private CollectionViewSource _cs;
        private ValueObservableCollection<UserPresenceInfo> _group;
        /// <summary>
        /// Holds the item being replaced between the Updating and Updated events, and is null at
        /// other times.
        /// </summary>
        UserPresenceInfo preserveSelectionOn;
        private bool _loaded;

        public RemotePresenceInfo(ValueObservableCollection<UserPresenceInfo> group)
        {
            _group = group;
            InitializeComponent();
            // Bindings under LayoutRoot resolve against this control.
            LayoutRoot.DataContext = this;
            // Must follow InitializeComponent, since it reads a XAML resource and txtSearch.
            BindToViewModel();
            UIElementManager.Instance.ReArrangeExtensionsGrid(grdUserPresence, true);
        }

        private void PresenceInfoCollection_EventItemUpdated(object sender, ValueObservableCollection<UserPresenceInfo>.ItemReplacedArg args)
        {
            // Reselects the row only if it is the item remembered in the Updating event and is not
            // already selected; the field is cleared either way so a stale item is never
            // reapplied.
            if (preserveSelectionOn != null && preserveSelectionOn == args.Item && !grdUserPresence.SelectedItems.Contains(args.Item))
                grdUserPresence.SelectedItems.Add(preserveSelectionOn);
            preserveSelectionOn = null;
        }

        private void PresenceInfoCollection_EventItemUpdating(object sender, ValueObservableCollection<UserPresenceInfo>.ItemReplacedArg args)
        {
            // Runs before the replacement, while the grid's selection still holds the item.
            if (grdUserPresence.SelectedItems.Contains(args.Item))
                preserveSelectionOn = args.Item;
        }
        private void BindToViewModel()
        {
            // Requires a resource named myCollectionViewSource that is a CollectionViewSource.
            _cs = TryFindResource("myCollectionViewSource") as CollectionViewSource;
            _cs.Source = _group;
            // The search box filters this view once typing pauses.
            ExtendedControls.DeferredFilter.SetItemsSource(txtSearch, (CollectionView)_cs.View);
            ExtendedControls.DeferredFilter.SetFilter(txtSearch, Presence_Filter);
            ExtendedControls.DeferredFilter.SetEnabled(txtSearch, true);
        }

        private void Presence_Filter(object sender, ExtendedControls.DeferredFilter.FilterEventArgs e)
        {
            string filter = txtSearch.Text;
            UserPresenceInfo item = e.Item as UserPresenceInfo;
            // Blank search text or an item that is not a UserPresenceInfo is always accepted.
            if (string.IsNullOrWhiteSpace(filter) || item == null)
            {
                e.Accepted = true;
                return;
            }
            // Selected rows stay visible whatever is typed, so filtering never hides a selection;
            // other rows are checked by PresenceFilter.Accepted.
            e.Accepted = grdUserPresence.SelectedItems.Contains(item) || PresenceFilter.Accepted(item, filter);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once; the flag keeps the handlers from being attached
            // twice.
            if (!_loaded)
            {
                if (_group != null)
                {
                    _group.EventItemUpdated += PresenceInfoCollection_EventItemUpdated;
                    _group.EventItemUpdating += PresenceInfoCollection_EventItemUpdating;
                }
                _loaded = true;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching on unload stops the group's events from reaching, and keeping alive, a
            // control that is no longer shown; resetting the flag lets a later Loaded attach them
            // again.
            if (_loaded)
            {
                if (_group != null)
                {
                    _group.EventItemUpdated -= PresenceInfoCollection_EventItemUpdated;
                    _group.EventItemUpdating -= PresenceInfoCollection_EventItemUpdating;
                }
                _loaded = false;
            }
        }
    }
}
