/*
 * Code-behind for a Telerik grid of active calls that builds a right-click menu and starts drags
 * of call rows. A right click stores the row's ActiveCallInfo in _selectedCall and selects the
 * row. When the menu opens, the Opening handler reads that field and fills the menu from the
 * connection lists of a LocalConnectionActions. It shows, hides or rebuilds each item and puts the
 * LocalConnection it acts on in the item's Tag. The click handlers read the Tag back and either
 * send a request over App.Channel (barge-in, drop, divert, transfer, record) or pass the
 * connection to dial-pad, view-model or dialog code (park, pickup, transfer, conference). Rows get
 * drag handlers when they load and lose them when they unload; a drag uses the grid's
 * SelectedItem, which the right-click handler keeps in step.
 */
using _soldeLin.ExtendedControls;
using _soldeLin.Helpers;
using _soldeLin.Model;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.ActiveCalls;
using _soldeLin.ViewModel.Queue;
using MyPhone.Notifications;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.DragDrop;

namespace _soldeLin.Views
{
    /// <summary>
    /// Interaction logic for ActiveCallsView.xaml
    /// </summary>
    public partial class ActiveCallsView : UserControl
    {
        /// <summary>
        /// Row data under the most recent right click; it is set to null when the click lands
        /// outside any row, and the Opening handler then closes the menu.
        /// </summary>
        ActiveCallInfo _selectedCall; // for contextmenu 

        public ActiveCallsView()
        {
            InitializeComponent();
        }

        private void activeCallsContextMenu_Opening(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // Without a stored row there is nothing to act on, so the menu is closed instead of
            // shown with the previous call's items.
            if (_selectedCall == null)
            {
                activeCallsContextMenu.IsOpen = false;
                return;
            }

            // When there are no connections or the channel is missing or unauthenticated, nothing
            // below runs, so the items keep the visibility and tags set at the previous opening.
            if (_selectedCall != null && _selectedCall.Connections != null && _selectedCall.Connections.Count > 0 &&
                App.Channel != null && App.Channel.IsAuthenticated)
            {

                try
                {
                    var activeCallInfo = _selectedCall;

                    // True when the channel's parking list has at least one entry; it is passed to
                    // LocalConnectionActions and also gates the whole park section below.
                    bool Parked = App.Channel.Parkings != null && App.Channel.Parkings.Items.Count > 0;

                    var lca = new LocalConnectionActions(activeCallInfo.Connections, Parked);

                    // pick ups
                    menuPickUp.Visibility = lca.pickups.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    // diverts
                    menuDivert.Visibility = lca.diverts.Count > 0 ? Visibility.Visible : Visibility.Collapsed;

                    // Only the first pickup or divert connection is stored, so a click on either
                    // item acts on that one connection.
                    menuPickUp.Tag = lca.pickups.Count > 0 ? lca.pickups[0] : null;
                    menuDivert.Tag = lca.diverts.Count > 0 ? lca.diverts[0] : null;

                    // conference
                    if (activeCallInfo.RawState == LocalConnectionState.Connected && lca.transfers.Count > 0
                        && (activeCallInfo.CalleeType == DnType.Extension || activeCallInfo.CalleeType == DnType.ExternalLine)
                        && (activeCallInfo.CallerType == DnType.Extension || activeCallInfo.CallerType == DnType.ExternalLine))
                    {
                        // Conference is offered only for a connected call that has at least one
                        // transferable connection and whose two ends are each an extension or an
                        // external line; the whole ActiveCallInfo is the tag, which
                        // menuConference_Click reads back.
                        menuConference.Visibility = Visibility.Visible;
                        menuConference.Tag = activeCallInfo;
                    }
                    else
                    {
                        menuConference.Visibility = Visibility.Collapsed;
                    }

                    // park
                    menuPark.Visibility = Visibility.Collapsed;
                    // Sub-items and the Click handler are removed before rebuilding. Without the
                    // "-=", every opening would attach parkSubItem_Click again, and a second
                    // opening would make one click park twice.
                    menuPark.Items.Clear();
                    menuPark.Click -= parkSubItem_Click;
                    if (Parked == true)
                    {
                        // Unparking takes priority over parking. With one unpark candidate the
                        // item itself acts; with exactly one park candidate likewise; with two or
                        // more park candidates the item becomes a "Park" submenu with one sub-item
                        // per connection.
                        if (lca.unparking.Count > 0 || lca.parking.Count > 0)
                        {
                            menuPark.Visibility = Visibility.Visible;
                            menuPark.Icon = this.TryFindResource("imgContextMenuPark") as ImageSource;

                            if (lca.unparking.Count > 0)
                            {
                                menuPark.Tag = lca.unparking[0];
                                // The header is the localized resource text followed by
                                // "name[number]". If the resource is missing, TryFindResource
                                // returns null, ToString throws, and the catch below logs it.
                                menuPark.Header = Application.Current.TryFindResource("Unpark").ToString()
                                            + " " + GetOtherPartyPresentationString(lca.unparking[0]);
                                menuPark.Click += parkSubItem_Click;
                            }
                            else if (lca.parking.Count == 1)
                            {
                                menuPark.Tag = lca.parking[0];
                                menuPark.Header = Application.Current.TryFindResource("Park").ToString()
                                            + " " + GetOtherPartyPresentationString(lca.parking[0]);
                                menuPark.Click += parkSubItem_Click;
                            }
                            else
                            {
                                menuPark.Header = Application.Current.TryFindResource("Park").ToString();
                                foreach (var activeCallInfoInner in lca.parking)
                                {
                                    RadMenuItem menuParkSubItem = new RadMenuItem()
                                    {
                                        Tag = activeCallInfoInner,
                                        Header = GetOtherPartyPresentationString(activeCallInfoInner),
                                        Icon = this.TryFindResource("imgContextMenuCallExtension") as ImageSource
                                    };
                                    menuParkSubItem.Click += parkSubItem_Click;
                                    menuPark.Items.Add(menuParkSubItem);
                                }
                            }
                        }
                    }

                    // visibility of record
                    int queueCallsCount = lca.transfers.Count(x => x.OwnerType == DnType.RoutePointTrunk || x.OwnerType == DnType.RoutePointExtension);
                    // Recording stays allowed unless a transferable connection belongs to a queue
                    // and that queue's entry for the same connection id is in a state other than
                    // Connected. A queue or queue call that cannot be found leaves recording
                    // allowed.
                    bool recordCallEnabled = true;
                    var queueLocalConnection = lca.transfers.FirstOrDefault(x => x.OwnerType == DnType.Queue);
                    if (queueLocalConnection != null)
                    {
                        QueueInfo queueInfo = QueueCallsVM.Instance.QueueInfo.FirstOrDefault(x => x.Number == queueLocalConnection.OwnerDn);
                        if (queueInfo != null)
                        {
                            QueueActiveCall queueActiveCall = queueInfo.ActiveCalls.FirstOrDefault(x => x.LocalConnection.Id == queueLocalConnection.Id);
                            if (queueActiveCall != null && queueActiveCall.State != ActiveQueueCallState.Connected)
                            {
                                recordCallEnabled = false;
                            }
                        }
                    }

                    // Record needs at least one transferable connection, none owned by a route
                    // point (trunk or extension), and the queue check above to have passed.
                    menuRecord.Visibility = lca.transfers.Count > 0 && queueCallsCount == 0 && recordCallEnabled != false ? Visibility.Visible : Visibility.Collapsed;
                    if (menuRecord.Visibility == Visibility.Visible)
                    {
                        var forMainUserLocalConnection = lca.transfers.FirstOrDefault(x => x.OwnerDn == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber);
                        // The connection owned by the current user's extension is preferred, so
                        // the record request can be marked local; otherwise the first transferable
                        // connection is used.
                        menuRecord.Tag = forMainUserLocalConnection ?? lca.transfers[0];
                    }

                    // menuTransfer
                    menuTransfer.Visibility = lca.transfers.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                    // Cleared for the same reason as the park item: repeated openings must not
                    // pile up sub-items or attach the handler twice.
                    menuTransfer.Items.Clear();
                    menuTransfer.Click -= transferSubItem_Click;
                    // One transferable connection makes the item act directly. Any other count
                    // gives a "TransferFrom" submenu; with zero the loop adds nothing and the item
                    // is already collapsed.
                    if (lca.transfers.Count == 1)
                    {
                        menuTransfer.Tag = lca.transfers[0];
                        menuTransfer.Click += transferSubItem_Click;
                        menuTransfer.Header = Application.Current.TryFindResource("Transfer").ToString()
                                    + " " + GetOtherPartyPresentationString(lca.transfers[0]);

                    }
                    else
                    {
                        menuTransfer.Header = Application.Current.TryFindResource("TransferFrom").ToString();
                        foreach (var connection in lca.transfers)
                        {
                            RadMenuItem menuTransferSubItem = new RadMenuItem()
                            {
                                Icon = this.TryFindResource("imgContextMenuCallExtension") as ImageSource,
                                Header = GetOtherPartyPresentationString(connection),
                                Tag = connection
                            };
                            menuTransferSubItem.Click += transferSubItem_Click;
                            menuTransfer.Items.Add(menuTransferSubItem);
                        }
                    }

                    // drop
                    menuDrop.Visibility = Visibility.Collapsed;
                    // The tag is reset so that, when nothing qualifies, no earlier connection
                    // stays attached to the hidden item.
                    menuDrop.Tag = null;
                    // A connection can be dropped here if it is not yet connected or if the
                    // current user owns it. For example, a connected leg owned by another
                    // extension is left out, while a ringing leg of that extension stays in.
                    var dropConnections = lca.drops.Where(x =>
                            x.State != LocalConnectionState.Connected ||
                            x.OwnerDn == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber).ToList();
                    if (dropConnections.Count > 0)
                    {
                        menuDrop.Visibility = Visibility.Visible;
                        menuDrop.Tag = dropConnections[0];
                    }

                    // All three barge-in items are hidden and untagged first, so each opening
                    // starts from a clean state before the barge-in list decides what to show.
                    menuWhisper.Visibility = menuListen.Visibility = menuBargeIn.Visibility = Visibility.Collapsed;
                    // clear menu
                    menuWhisper.Items.Clear();
                    menuWhisper.Tag = menuListen.Tag = menuBargeIn.Tag = null;

                    // bargeins
                    if (lca.bargeins.Count > 0)
                    {
                        // A single barge-in connection owned by a SpecialMenu offers Listen only.
                        // Otherwise Listen and Barge In act on the first connection, and Whisper
                        // gets one sub-item per connection, labelled with the owner rather than
                        // the other party.
                        if (lca.bargeins.Count == 1 && lca.bargeins[0].OwnerType == DnType.SpecialMenu)
                        {
                            menuListen.Visibility = Visibility.Visible;
                            menuListen.Tag = lca.bargeins[0];
                        }
                        else
                        {
                            menuWhisper.Visibility = menuListen.Visibility = menuBargeIn.Visibility = Visibility.Visible;
                            menuBargeIn.Tag = lca.bargeins[0];
                            menuListen.Tag = lca.bargeins[0];
                            menuWhisper.Items.Clear();
                            foreach (var connection in lca.bargeins)
                            {
                                var menu = new RadMenuItem()
                                {
                                    Header = GetOwnerPresentationString(connection),
                                    Icon = this.TryFindResource("imgContextMenuCallExtension") as ImageSource,
                                    Tag = connection
                                };

                                menu.Click += whisperSubItem_Click;
                                menuWhisper.Items.Add(menu);
                            }
                        }
                    }

                    // If no item ended up visible, the menu is closed rather than opened empty.
                    bool context_menu_admitted = activeCallsContextMenu.Items.Cast<RadMenuItem>().Any(item => item.Visibility == Visibility.Visible);

                    if (!context_menu_admitted)
                    {
                        activeCallsContextMenu.IsOpen = false;
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the menu stays as far as it had been configured; the error
                    // is only logged.
                    Log.Error("Error occurred when trying to open active calls context menu in presence large window");
                    Log.Exception(ex);
                }
            }
        }

        private void whisperSubItem_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // The Tag is the connection the Opening handler attached to this Whisper sub-item.
            var connection = (sender as RadMenuItem).Tag as LocalConnection;

            DoBargeIn(connection, BargeInMode.Whisper);

        }

        /// <summary>
        /// Shared by Whisper, Listen and Barge In, which differ only in the mode. The request is
        /// sent only when the CanBargeIn bit is set in the capability mask (mask AND flag equals
        /// flag) and the channel is authenticated. A null connection throws inside the try and is
        /// only logged.
        /// </summary>
        private static void DoBargeIn(LocalConnection lc, BargeInMode mode)
        {
            try
            {
                if ((lc.CallCapabilitiesMask.Value & (byte)LocalConnectionCapabilities.CanBargeIn) == (byte)LocalConnectionCapabilities.CanBargeIn &&
                                   App.Channel != null && App.Channel.IsAuthenticated)
                {
                    var request = new RequestBargeInCall()
                    {
                        LocalConnectionId = lc.Id,
                        mode = mode
                    };

                    // A reply that is not a ResponseAcknowledge becomes null through "as" and is
                    // ignored.
                    var response = App.Channel.Request(request) as ResponseAcknowledge;
                    if (response != null)
                    {
                        // This parses as (!response.Success) == true, so the message is logged
                        // only when Success is false; the user is not told.
                        if (!response.Success == true)
                        {
                            Log.Error(response.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern as DoBargeIn, but gated on the CanDrop bit and returning early when the Tag
        /// holds no LocalConnection.
        /// </summary>
        private void dropSubItem_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            try
            {
                LocalConnection lc = (sender as RadMenuItem).Tag as LocalConnection;

                if (lc == null)
                {
                    return;
                }

                if ((lc.CallCapabilitiesMask.Value & (byte)LocalConnectionCapabilities.CanDrop) == (byte)LocalConnectionCapabilities.CanDrop &&
                                    App.Channel != null && App.Channel.IsAuthenticated)
                {
                    var request = new RequestDropCall() { IsLocal = false, LocalConnectionId = lc.Id };

                    var response = App.Channel.Request(request) as ResponseAcknowledge;
                    if (response != null)
                    {
                        if (!response.Success == true)
                        {
                            Log.Error(response.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }
        }

        private void parkSubItem_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // No null check here; the connection from the Tag goes straight to the view model's
            // ParkCall.
            LocalConnection lc = (sender as RadMenuItem).Tag as LocalConnection;
            DialPadOperationsVM.Instance.ParkCall(lc);
        }

        private void transferSubItem_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            MyPhone.Notifications.LocalConnection lc = (sender as RadMenuItem).Tag as MyPhone.Notifications.LocalConnection;
            // The transfer dialog is owned by the window that contains this view, and receives the
            // connection taken from the Tag.
            AppWindows.InputBoxWindow.ShowTransferDialog(Window.GetWindow(this), lc);
        }

        private void divertSubItem_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            MyPhone.Notifications.LocalConnection lc = (sender as RadMenuItem).Tag as MyPhone.Notifications.LocalConnection;

            if (lc == null)
            {
                return;
            }

            // The destination dialog offers the phone-book search contacts as choices. The request
            // is built in the callback passed to ShowFakeDialog and reads the destination and
            // voice-mail flag from the dialog.
            var inputWindow = new AppWindows.InputBoxWindow(Window.GetWindow(this))
            {
                WindowTitle = this.TryFindResource("DivertDialogScreen").ToString(),
                InputLabel = this.TryFindResource("DestinationDivertText").ToString(),
                Items = PhoneBookContactVM.Instance.PhoneBookSearchContacts,
            };

            inputWindow.ShowFakeDialog(() =>
            {
                try
                {
                    // A connection with the CanDivert bit is diverted, and the voice-mail choice
                    // is sent as the vmail flag.
                    if ((lc.CallCapabilitiesMask.Value & (byte)LocalConnectionCapabilities.CanDivert) == (byte)LocalConnectionCapabilities.CanDivert &&
                                        App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        var request = new RequestDivertCall()
                        {
                            IsLocal = false,
                            LocalConnectionId = lc.Id,
                            Destination = inputWindow.Destination,
                            vmail = inputWindow.IsVoiceMail,
                        };

                        var response = App.Channel.Request(request) as ResponseAcknowledge;
                        if (response != null)
                        {
                            if (!response.Success == true)
                            {
                                Log.Error(response.Message);
                            }
                        }
                    }
                    else if ((lc.OwnerType == MyPhone.Notifications.DnType.RoutePointExtension || lc.OwnerType == MyPhone.Notifications.DnType.SpecialMenu) &&
                    (lc.CallCapabilitiesMask.Value & (byte)LocalConnectionCapabilities.CanTransfer) == (byte)LocalConnectionCapabilities.CanTransfer &&
                                        App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        var request = new RequestTransferCall()
                        {
                            IsLocal = false,
                            LocalConnectionId = lc.Id,
                            Destination = inputWindow.IsVoiceMail ? DialPadOperationsVM.Instance.SystemParameters.VmailDialCode + inputWindow.Destination : inputWindow.Destination,
                        };

                        var response = App.Channel.Request(request) as ResponseAcknowledge;
                        if (response != null)
                        {
                            if (!response.Success == true)
                            {
                                Log.Error(response.Message);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Log.Error(ex.ToString());
                }
            }, null);
        }

        private void pickupSubItem_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            LocalConnection lc = (sender as RadMenuItem).Tag as LocalConnection;
            LocalConnectionUtils.Pickup(lc);
        }

        private void menuBargeIn_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            var connection = (sender as RadMenuItem).Tag as LocalConnection;

            DoBargeIn(connection, BargeInMode.BargeIn);
        }

        private void menuListen_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            var connection = (sender as RadMenuItem).Tag as LocalConnection;

            DoBargeIn(connection, BargeInMode.Listen);
        }

        private void menuConference_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            ActiveCallInfo activeCallInfo = menuConference.Tag as ActiveCallInfo;
            // Nothing happens when the tag holds no call or the call is flagged as not showable.
            if (activeCallInfo == null || activeCallInfo.CanShow == false)
            {
                return;
            }

            // For the user's own call, the dial pad starts a private conference from the first
            // connection.
            if (activeCallInfo.IsMyCall)
            {
                var dialPad = (Application.Current.MainWindow as MainWindow).GetControl(ControlInView.DialPad) as DialPadView;
                dialPad.StartPrivateConferenceByLocalConnection(activeCallInfo.Connections[0]);
            }
            else
            {
                // For another party's call, the first connection is dropped when it can be. The
                // conference event with the call's participants is raised whether or not the drop
                // was sent or succeeded.
                var lc = activeCallInfo.Connections[0];
                if ((lc.CallCapabilitiesMask.Value & (byte)LocalConnectionCapabilities.CanDrop) == (byte)LocalConnectionCapabilities.CanDrop &&
                                    App.Channel != null && App.Channel.IsAuthenticated)
                {
                    var request = new RequestDropCall() { IsLocal = false, LocalConnectionId = lc.Id };

                    var response = App.Channel.Request(request) as ResponseAcknowledge;
                    if (response != null)
                    {
                        if (!response.Success == true)
                        {
                            Log.Error(response.Message);
                        }
                    }
                }

                Biz.Instance.OnStartPrivateConference(new Helpers.PrivateConferenceMembersEventArgs(activeCallInfo.Participants));
            }

        }

        private void grdActiveCalls_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The field is reset first, so a right click outside any row leaves it null and the
            // menu closes.
            _selectedCall = null;
            var originalSource = e.OriginalSource as FrameworkElement;
            var parentRow = originalSource.ParentOfType<Telerik.Windows.Controls.GridView.GridViewRow>();
            if (parentRow != null)
            {
                var dataContext = parentRow.DataContext as ActiveCallInfo;

                _selectedCall = dataContext;
                // Selecting the row keeps the grid's SelectedItem equal to the right-clicked call,
                // which OnDragInitialize relies on.
                parentRow.IsSelected = true;
            }
        }

        /// <summary>
        /// Formats "DisplayName[id]". The caller ID is used only for an external-line party with a
        /// non-empty caller ID; any other party shows its DN. For example, an extension with a
        /// caller ID still shows "DisplayName[Dn]".
        /// </summary>
        private static string GetOtherPartyPresentationString(LocalConnection lc)
        {
            string template = "{0}[{1}]";

            return string.Format(template, lc.OtherPartyDisplayName, string.IsNullOrEmpty(lc.OtherPartyCallerId) || lc.OtherPartyType != DnType.ExternalLine ? lc.OtherPartyDn : lc.OtherPartyCallerId);

        }

        /// <summary>
        /// Same rule as GetOtherPartyPresentationString, applied to the owner's fields; it labels
        /// the Whisper sub-items.
        /// </summary>
        private static string GetOwnerPresentationString(LocalConnection lc)
        {
            string template = "{0}[{1}]";
            return string.Format(template, lc.OwnerDisplayName, string.IsNullOrEmpty(lc.OwnerCallerId) || lc.OwnerType != DnType.ExternalLine ? lc.OwnerDn : lc.OwnerCallerId);
        }

        private void OnDragInitialize(Object sender, Telerik.Windows.DragDrop.DragInitializeEventArgs args)
        {
            // The handler is attached only to GridViewRow instances in grdActiveCalls_RowLoaded;
            // any other sender is ignored.
            GridViewRow currentgvr = sender as GridViewRow;

            if (currentgvr == null)
            { return; }

            try
            {

                List<LocalConnection> canTransferFrom = null; // for transfer
                List<LocalConnection> canConferenceWith = null; // for conference

                // Capabilities are taken from the grid's SelectedItem, not from the dragged row's
                // item. If SelectedItem is not an ActiveCallInfo, the cast throws and the catch
                // logs it.
                if (grdActiveCalls.SelectedItem != null && ((ActiveCallInfo)grdActiveCalls.SelectedItem).Connections != null)
                {
                    foreach (var lc in ((ActiveCallInfo)grdActiveCalls.SelectedItem).Connections)
                    {
                        if (lc != null)
                        {
                            // Each connection's capability byte is recomputed; zero means no
                            // action is possible, so the connection is skipped.
                            var v = LocalConnectionHelper.UpdateConnectionCapabilities(lc);

                            if (v != 0)
                            {
                                // Transfer is checked first and the branches are exclusive, so a
                                // connection with both bits counts only as transferable.
                                if ((v & (byte)LocalConnectionCapabilities.CanTransfer) == (byte)LocalConnectionCapabilities.CanTransfer)
                                {
                                    if (canTransferFrom == null)
                                        canTransferFrom = new List<LocalConnection>();
                                    canTransferFrom.Add(lc);
                                }
                                else if ((v & (byte)LocalConnectionCapabilities.CanConference) == (byte)LocalConnectionCapabilities.CanConference)
                                {
                                    if (canConferenceWith == null)
                                        canConferenceWith = new List<LocalConnection>();
                                    canConferenceWith.Add(lc);
                                }
                            }
                        }
                    }
                    // The lists serve only as flags here: a drag starts when at least one
                    // connection can be transferred or conferenced. The payload is the dragged
                    // row's item, shown with the ActiveCallTemplate resource.
                    if (canTransferFrom != null || canConferenceWith != null)
                    {
                        DragHelper.OnDragInitialize(currentgvr.Item, this.Resources["ActiveCallTemplate"] as DataTemplate, args);

                    }
                }



            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when dragging active call in presence large window");
                Log.Exception(ex);
            }
        }

        private void menuPark_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
        }

        private void menuRecord_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            try
            {
                // The Tag is the connection chosen in the Opening handler, the current user's own
                // one when available.
                LocalConnection lc = (sender as RadMenuItem).Tag as LocalConnection;

                if (lc != null)
                {
                    if ((lc.CallCapabilitiesMask.Value & (byte)LocalConnectionCapabilities.CanTransfer) == (byte)LocalConnectionCapabilities.CanTransfer &&
                                        App.Channel != null && App.Channel.IsAuthenticated && App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        var request = new RequestRecordCall()
                        {
                            IsLocal = lc.OwnerDn == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber,
                            LocalConnectionId = lc.Id,
                            Folder = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber,
                        };

                        var response = App.Channel.Request(request) as ResponseAcknowledge;
                        // Unlike the other handlers, a failed request is shown to the user in a
                        // message box titled with the "Record" resource.
                        if (response != null && !response.Success == true)
                        {
                            System.Windows.MessageBox.Show(response.Message, this.TryFindResource("Record").ToString());
                        }
                        else
                        {
                            // The else branch also runs when the reply is not a
                            // ResponseAcknowledge. The dial pad's matching connection, found by
                            // id, is then marked as recording and its call options refreshed.
                            var myPhoneLocalConnection = DialPadOperationsVM.Instance.MyPhoneLocalConnections.FirstOrDefault(x => x.ID == lc.Id);
                            if (myPhoneLocalConnection != null)
                            {
                                myPhoneLocalConnection.IsRecordingOn = true;

                                var currentWindow = Application.Current.MainWindow as MainWindow;
                                if (currentWindow != null)
                                {
                                    var dialPadView = currentWindow.GetControl(ControlInView.DialPad) as DialPadView;
                                    if (dialPadView != null)
                                    {
                                        dialPadView.UpdateCallOptions(null, myPhoneLocalConnection);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when recording queue call");
                Log.Exception(ex);
            }
        }

        private void grdActiveCalls_RowLoaded(object sender, RowLoadedEventArgs e)
        {
            if (e.Row is GridViewRow)
            {
                // Each loaded row is made draggable and gets the drag-start and feedback handlers.
                DragDropManager.SetAllowDrag(e.Row, true);
                DragDropManager.AddDragInitializeHandler(e.Row, OnDragInitialize);
                DragDropManager.AddGiveFeedbackHandler(e.Row, Helpers.DragHelper.OnGiveFeedback);
            }
        }

        private void grdActiveCalls_RowUnloaded(object sender, RowUnloadedEventArgs e)
        {
            if (e.Row is GridViewRow)
            {
                // Unloading removes exactly what loading added, so a row that loads again does not
                // end up with OnDragInitialize attached twice.
                DragDropManager.SetAllowDrag(e.Row, false);
                DragDropManager.RemoveDragInitializeHandler(e.Row, OnDragInitialize);
                DragDropManager.RemoveGiveFeedbackHandler(e.Row, Helpers.DragHelper.OnGiveFeedback);
            }
        }
    }
}
