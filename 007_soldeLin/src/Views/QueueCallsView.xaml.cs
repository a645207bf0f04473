/*
 * Context menus and event handlers for a view of active queue calls and queue members, bound to
 * the shared QueueCallsVM singleton. A right-click on either grid stores the clicked row's item in
 * a field and selects the row. The matching context menu's Opening handler then shows or collapses
 * items by index, using the call's capability mask and state or the member's status. Menu click
 * handlers read that same field, build a request (pickup, drop, park, record, barge-in, queue
 * status) and send it through App.Channel only when the channel exists and is authenticated,
 * logging failed acknowledgements or exceptions. The other handlers clamp a row resized by a
 * splitter, switch pager pages during a drag, and pass calls dropped onto a queue to
 * DragAndDropActiveCall.
 */
namespace _soldeLin.Views
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using _soldeLin.AppWindows;
    using _soldeLin.Helpers;
    using _soldeLin.Model;
    using _soldeLin.ViewModel;

    using ProtoBuf;
    using MyPhone.Notifications;
    using MyPhoneClientChannelNet.Interfaces;

    using Telerik.Windows;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.Data.DataPager;
    using Telerik.Windows.Controls.GridView;
    using Telerik.Windows.Controls.Primitives;
    using Telerik.Windows.DragDrop;

    public partial class QueueCallsView : UserControl
    {
        /// <summary>
        /// Call under the most recent right-click in the active-calls grid, or null when that click
        /// missed a row. The active-calls menu and every call action handler except park read it;
        /// park uses the menu item's Tag instead.
        /// </summary>
        QueueActiveCall _selectedQueueActiveCall;
        /// <summary>
        /// Member under the most recent right-click in the queue-details grid, with the same null
        /// rule. The details menu and the queue login and logout handlers read it.
        /// </summary>
        QueueMembers _selectedQueueMember;

        public QueueCallsView()
        {
            this.InitializeComponent();
            this.BindToViewModel();
        }

        private void BindToViewModel()
        {
            // Every instance of this view binds to the one QueueCallsVM instance, so its state is
            // shared rather than held per view.
            this.DataContext = QueueCallsVM.Instance;
        }


        private void grdActiveCalls_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Cleared first so that a click outside any row leaves no stale call for the menu to
            // act on.
            _selectedQueueActiveCall = null;
            FrameworkElement clickedElement = e.OriginalSource as FrameworkElement;
            // Walks up the visual tree from the clicked element to its row; clicks on headers or
            // empty space give null.
            GridViewRow clickedItem = clickedElement.ParentOfType<GridViewRow>();

            if (clickedItem != null)
            {
                _selectedQueueActiveCall = clickedItem.DataContext as QueueActiveCall;
                // Selecting the row highlights the item that the menu will act on.
                clickedItem.IsSelected = true;
            }
        }

        /// <summary>
        /// Sets item visibility by fixed index each time the menu opens, so the indexes used here
        /// must match the menu's item order. The capability bits tested here match those the click
        /// handlers require: bit 1 for drop, 4 for park, 8 for pickup and 16 for the barge-in
        /// modes.
        /// </summary>
        private void activeCallsContextMenu_Opening(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            RadContextMenu menu = e.OriginalSource as RadContextMenu;
            if (menu != null)
            {
                if (_selectedQueueActiveCall != null)
                {
                    // A null mask counts as zero, which collapses every item gated on a bit.
                    // Example: mask 21 (1+4+16) shows items 3 and 1. In Waiting state item 0 stays
                    // collapsed because bit 8 is clear, while in Connected state items 2, 5, 6, 7
                    // and 8 are shown.
                    int capabilityMask = 0;
                    if (_selectedQueueActiveCall.LocalConnection.CallCapabilitiesMask != null)
                    {
                        capabilityMask = _selectedQueueActiveCall.LocalConnection.CallCapabilitiesMask.Value;
                    }

                    ((RadMenuItem)menu.Items[3]).Visibility = ((capabilityMask & 1) == 1) ? Visibility.Visible : Visibility.Collapsed;

                    // Bit 4 is the bit menuPark_Click requires; here it also gates items 1 and 2
                    // and the park item below.
                    bool isExtensionType = (capabilityMask & 4) == 4;
                    ((RadMenuItem)menu.Items[1]).Visibility = isExtensionType ? Visibility.Visible : Visibility.Collapsed;

                    // States not listed below leave items 0, 2 and 5 to 8 as the previous opening
                    // set them.
                    switch (_selectedQueueActiveCall.State)
                    {
                        // Waiting and Breached calls collapse items 2 and 4 to 8, and show item 0
                        // only when bit 8 is set, the bit menuPickUp_Click requires. Item 4 is
                        // decided again by the parking block below.
                        case ActiveQueueCallState.Waiting:
                        case ActiveQueueCallState.Breached:

                            ((RadMenuItem)menu.Items[0]).Visibility = ((capabilityMask & 8) == 8) ? Visibility.Visible : Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[2]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[4]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[5]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[6]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[7]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[8]).Visibility = Visibility.Collapsed;

                            break;
                        // Connected calls hide item 0, gate items 2 and 5 on bit 4, and gate items
                        // 6 to 8 on bit 16, the bit DoBargeIn requires for all three modes.
                        case ActiveQueueCallState.Connected:

                            ((RadMenuItem)menu.Items[0]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[2]).Visibility = isExtensionType ? Visibility.Visible : Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[5]).Visibility = ((capabilityMask & 4) == 4) ? Visibility.Visible : Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[6]).Visibility = ((capabilityMask & 16) == 16) ? Visibility.Visible : Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[7]).Visibility = ((capabilityMask & 16) == 16) ? Visibility.Visible : Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[8]).Visibility = ((capabilityMask & 16) == 16) ? Visibility.Visible : Visibility.Collapsed;

                            break;
                    }

                    // Item 4 is shown only when at least one parking exists and bit 4 is set,
                    // whatever the call state.
                    if (App.Channel.Parkings != null && App.Channel.Parkings.Items.Count > 0 && isExtensionType != false)
                    {
                        // A queue-owned connection gets the unpark label and icon, any other gets
                        // park; menuPark_Click makes the same owner-type test to choose the
                        // destination.
                        var parkMenu = (RadMenuItem)menu.Items[4];
                        // 64 - me queue type
                        if (_selectedQueueActiveCall.LocalConnection.OwnerType == DnType.Queue && _selectedQueueActiveCall.LocalConnection.OwnerType != null)
                        {
                            parkMenu.Header = Application.Current.TryFindResource("Unpark").ToString();
                            parkMenu.IconTemplate = this.Resources["iconUnParkTemplate"] as DataTemplate;
                        }
                        else
                        {
                            parkMenu.Header = Application.Current.TryFindResource("Park").ToString();
                            parkMenu.IconTemplate = this.Resources["iconParkTemplate"] as DataTemplate;
                        }
                        // The connection travels on the item's Tag, which menuPark_Click reads
                        // instead of the selected-call field.
                        parkMenu.Tag = _selectedQueueActiveCall.LocalConnection;
                        parkMenu.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ((RadMenuItem)menu.Items[4]).Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    // With no row under the right-click the menu is closed; the visibility scan
                    // below still runs.
                    menu.IsOpen = false;
                }

                // An opening that ends with every item collapsed closes the menu rather than
                // showing an empty one.
                bool hasVisibleItems = false;
                foreach (RadMenuItem item in menu.Items)
                {
                    if (item.Visibility == Visibility.Visible)
                    {
                        hasVisibleItems = true;
                    }
                }

                if (!hasVisibleItems)
                {
                    menu.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// Same row capture as for active calls, applied to the member grid.
        /// </summary>
        private void grdQueueDetails_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            _selectedQueueMember = null;
            FrameworkElement clickedElement = e.OriginalSource as FrameworkElement;
            GridViewRow clickedItem = clickedElement.ParentOfType<GridViewRow>();

            if (clickedItem != null)
            {
                _selectedQueueMember = clickedItem.DataContext as QueueMembers;
                clickedItem.IsSelected = true;
            }
        }

        /// <summary>
        /// Hides the whole menu, rather than closing it, when no member was right-clicked, when the
        /// member has no AnsweredCalls value, or when it is not Available. A member that passes
        /// these checks gets exactly one of items 0 and 1.
        /// </summary>
        private void queueDetailsContextMenu_Opening(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            RadContextMenu menu = e.OriginalSource as RadContextMenu;
            if (menu != null)
            {
                if (_selectedQueueMember != null)
                {
                    if (_selectedQueueMember.AnsweredCalls == null || !_selectedQueueMember.Available)
                    {
                        menu.Visibility = Visibility.Hidden;

                        ((RadMenuItem)menu.Items[0]).Visibility = Visibility.Collapsed;
                        ((RadMenuItem)menu.Items[1]).Visibility = ((RadMenuItem)menu.Items[0]).Visibility = Visibility.Collapsed;

                        return;
                    }

                    // Visibility must be set back here because an earlier opening may have left
                    // the menu Hidden.
                    menu.Visibility = Visibility.Visible;

                    // QueueStatus true shows item 1 and false shows item 0; menuLoginQueue_Click
                    // sends a new status of true and menuLogout_Click sends false.
                    if (_selectedQueueMember.QueueStatus)
                    {
                        ((RadMenuItem)menu.Items[0]).Visibility = Visibility.Collapsed;
                        ((RadMenuItem)menu.Items[1]).Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ((RadMenuItem)menu.Items[0]).Visibility = Visibility.Visible;
                        ((RadMenuItem)menu.Items[1]).Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    menu.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Asks the server to set the member's status in its queue to true, keyed by QueueID and
        /// the member's ID. With no selection or no authenticated channel it does nothing, and
        /// exceptions go to the log rather than to the user.
        /// </summary>
        private void menuLoginQueue_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            try
            {
                if (_selectedQueueMember != null)
                {
                    if (App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        var requestSetQueueStatus = new RequestSetQueueStatus();
                        requestSetQueueStatus.QueueId = _selectedQueueMember.QueueID;
                        requestSetQueueStatus.AgentId = _selectedQueueMember.ID;
                        requestSetQueueStatus.NewQueueStatus = true;

                        App.Channel.Request(requestSetQueueStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when logging into queue");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Mirror of menuLoginQueue_Click that sends false, with its own log message.
        /// </summary>
        private void menuLogout_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            try
            {
                if (_selectedQueueMember != null)
                {
                    if (App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        var requestSetQueueStatus = new RequestSetQueueStatus();
                        requestSetQueueStatus.QueueId = _selectedQueueMember.QueueID;
                        requestSetQueueStatus.AgentId = _selectedQueueMember.ID;
                        requestSetQueueStatus.NewQueueStatus = false;

                        App.Channel.Request(requestSetQueueStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when logging out from queue");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Sends a pickup for the selected call's connection, requiring bit 8, the same bit that
        /// decides whether the menu offered item 0.
        /// </summary>
        private void menuPickUp_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall == null)
            {
                return;
            }

            var lc = _selectedQueueActiveCall.LocalConnection;

            if (lc == null)
            {
                return;
            }

            try
            {
                // A null mask makes Value throw InvalidOperationException, which the catch below
                // logs.
                if ((lc.CallCapabilitiesMask.Value & 8) == 8)
                {
                    if (App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        var requestPickup = new RequestPickupCall();
                        requestPickup.LocalConnectionId = lc.Id;

                        // A response that is not a ResponseAcknowledge is ignored; only an
                        // explicit Success of false logs the server's message.
                        ResponseAcknowledge response = App.Channel.Request(requestPickup) as ResponseAcknowledge;
                        if (response != null)
                        {
                            if (response.Success == false)
                            {
                                Log.Error(response.Message);
                            }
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
        /// Unlike the other call handlers, this one checks no capability bit and no channel state;
        /// the dialog receives the connection as it is.
        /// </summary>
        private void menuTransfer_Click(object sender, RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall == null)
            {
                return;
            }

            InputBoxWindow.ShowTransferDialog(null, _selectedQueueActiveCall.LocalConnection);
        }

        private void menuTransferToVoicemail_Click(object sender, RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall == null || _selectedQueueActiveCall.LocalConnection == null)
            {
                return;
            }
            // Transfers directly to the current user's profile number with the flag set to true,
            // without opening a dialog.
            InputBoxWindow.MakeTransfer(_selectedQueueActiveCall.LocalConnection, DialPadOperationsVM.Instance.CurrentUserProfileInfo.Number, true);
        }

        /// <summary>
        /// Same shape as menuPickUp_Click but gated on bit 1, the bit that also decides item 3 in
        /// the menu.
        /// </summary>
        private void menuDrop_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall == null)
            {
                return;
            }

            var lc = _selectedQueueActiveCall.LocalConnection;

            if (lc == null)
            {
                return;
            }

            try
            {
                if ((lc.CallCapabilitiesMask.Value & 1) == 1)
                {
                    if (App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        var requestDrop = new RequestDropCall();
                        // IsLocal is sent as false for drop, as for park; menuRecord_Click
                        // computes it instead.
                        requestDrop.IsLocal = false;
                        requestDrop.LocalConnectionId = lc.Id;
                        ResponseAcknowledge response = App.Channel.Request(requestDrop) as ResponseAcknowledge;
                        if (response != null)
                        {
                            if (response.Success == false)
                            {
                                Log.Error(response.Message);
                            }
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
        /// Reads the connection from the clicked item's Tag, set by the Opening handler, and sends
        /// a transfer request whose destination depends on who owns the connection.
        /// </summary>
        private void menuPark_Click(object sender, RadRoutedEventArgs e)
        {
            var lc = ((HeaderedItemsControl)sender).Tag as LocalConnection;
            if ((lc.CallCapabilitiesMask.Value & 4) == 4)
            {
                if (App.Channel != null && App.Channel.IsAuthenticated)
                {
                    var requestPark = new RequestTransferCall();
                    requestPark.IsLocal = false;
                    requestPark.LocalConnectionId = lc.Id;
                    // 64 - me queue type
                    if (lc.OwnerType == DnType.Queue && lc.OwnerType != null)
                    {
                        // A queue-owned connection is moved to the current extension's own number.
                        requestPark.Destination = DialPadOperationsVM.Instance.CurrentExtensionInfo.Number;
                    }
                    else
                    {
                        // Otherwise the target is the first parking whose number starts with "SP"
                        // and holds no waiting calls, where a null list counts as empty. If every
                        // such slot is taken, no request is sent.
                        var freeParkingRef = App.Channel.Parkings.Items.FirstOrDefault(x => x.Number.StartsWith("SP") && (x.WaitingCalls == null || x.WaitingCalls.Items.Count == 0));
                        if (freeParkingRef == null)
                        {
                            return;
                        }
                        requestPark.Destination = freeParkingRef.Number;
                    }

                    ResponseAcknowledge response = App.Channel.Request(requestPark) as ResponseAcknowledge;
                    if (response != null)
                    {
                        if (response.Success == false)
                        {
                            Log.Error(response.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts recording the selected call. IsLocal is true only when the connection's owner DN
        /// equals the current user's profile number, and the owner DN is also used as the folder
        /// name.
        /// </summary>
        private void menuRecord_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            try
            {
                if (_selectedQueueActiveCall != null)
                {
                    var lc = _selectedQueueActiveCall.LocalConnection;
                    if (lc != null)
                    {
                        if (App.Channel != null && App.Channel.IsAuthenticated)
                        {
                            var requestRec = new RequestRecordCall();
                            requestRec.IsLocal = lc.OwnerDn == DialPadOperationsVM.Instance.CurrentUserProfileInfo.Number;
                            requestRec.LocalConnectionId = lc.Id;
                            requestRec.Folder = lc.OwnerDn;

                            ResponseAcknowledge response = App.Channel.Request(requestRec) as ResponseAcknowledge;
                            if (response != null)
                            {
                                if (response.Success == false)
                                {
                                    // A refusal is shown in a message box titled by the Record
                                    // resource, unlike the other handlers, which only log. The
                                    // local state below is then left untouched.
                                    MessageBox.Show(response.Message, this.TryFindResource("Record").ToString());
                                    return;
                                }
                            }

                            // In every other case, including a response that is not an
                            // acknowledgement, the dial-pad connection with the same ID is marked
                            // as recording. The dial pad view, if the main window has one, then
                            // refreshes its call options.
                            MyPhoneLocalConnection mplc = DialPadOperationsVM.Instance.MyPhoneLocalConnections.Where(x => x.ID == lc.Id).FirstOrDefault();
                            if (mplc != null)
                            {
                                mplc.IsRecordingOn = true;
                                var mw = Application.Current.MainWindow as MainWindow;
                                if (mw != null)
                                {
                                    var dialpadView = mw.GetControl(ControlInView.DialPad) as DialPadView;
                                    if (dialpadView != null)
                                    {
                                        dialpadView.UpdateCallOptions(null, mplc);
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

        /// <summary>
        /// Barge-in, listen and whisper differ only in the mode passed to DoBargeIn.
        /// </summary>
        private void menuBargeIn_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall != null)
            {
                DoBargeIn(_selectedQueueActiveCall.LocalConnection, BargeInMode.BargeIn);
            }
        }

        private void menuListen_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall != null)
            {
                DoBargeIn(_selectedQueueActiveCall.LocalConnection, BargeInMode.Listen);
            }
        }

        private void menuWhisper_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall != null)
            {
                DoBargeIn(_selectedQueueActiveCall.LocalConnection, BargeInMode.Whisper);
            }
        }

        /// <summary>
        /// Shared by the three barge-in handlers; it requires bit 16, the bit that also decides
        /// items 6 to 8 for connected calls. A null lc or null mask throws inside the try and is
        /// logged.
        /// </summary>
        private void DoBargeIn(LocalConnection lc, BargeInMode mode)
        {
            try
            {
                if ((lc.CallCapabilitiesMask.Value & 16) == 16)
                {
                    if (App.Channel != null && App.Channel.IsAuthenticated)
                    {
                        var requestBargeIn = new RequestBargeInCall();
                        requestBargeIn.LocalConnectionId = lc.Id;
                        requestBargeIn.mode = mode;
                        ResponseAcknowledge response = App.Channel.Request(requestBargeIn) as ResponseAcknowledge;
                        if (response != null)
                        {
                            if (response.Success == false)
                            {
                                Log.Error(response.Message);
                            }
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
        /// Resizes the first row of the splitter's parent grid by the vertical drag amount, never
        /// below 220 units. Example: a 300-unit row dragged up by 100 gives 200, so the row is set
        /// to 220; dragged down by 50 it becomes 350.
        /// </summary>
        private void GridSplitter_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            try
            {
                double yAdjustment = e.VerticalChange;
                // The splitter's parent must be a Grid; any other parent makes the cast throw,
                // which the catch logs.
                var Grid = (Grid)((GridSplitter)e.Source).Parent;
                if (Grid != null)
                {
                    double dRow1 = Grid.RowDefinitions[0].ActualHeight + yAdjustment;
                    if (dRow1 < 220)
                    {
                        Grid.RowDefinitions[0].Height = new GridLength(220);
                    }
                    else
                    {
                        Grid.RowDefinitions[0].Height = new GridLength(dRow1);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred in drag delta event handler for queue calls");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Attaches the drag-over handler to each numeric page presenter found in the pager when
        /// the control loads; only presenters present at that moment get it.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (NumericElementsPresenter child in queueCallsDataPager.ChildrenOfType<NumericElementsPresenter>())
            {
                DragDropManager.AddDragOverHandler(child, OnPagerDragOver);
            }
        }

        /// <summary>
        /// Removes the same handler from the presenters found now, balancing the registration made
        /// in Loaded.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            foreach (NumericElementsPresenter child in queueCallsDataPager.ChildrenOfType<NumericElementsPresenter>())
            {
                DragDropManager.RemoveDragOverHandler(child, OnPagerDragOver);
            }
        }

        /// <summary>
        /// While something is dragged over a page number, moves the pager to that page so the drag
        /// can continue there.
        /// </summary>
        private void OnPagerDragOver(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
        {
            object OriginalSource = e.OriginalSource;
            if (OriginalSource is TextBlock)
            {
                TextBlock textblock = OriginalSource as TextBlock;
                try
                {
                    // Page text is one-based and MoveToPage is zero-based, so hovering over "3"
                    // moves to page index 2. Text that does not parse as a number throws, and the
                    // empty catch ignores it.
                    queueCallsDataPager.MoveToPage(Convert.ToInt32(textblock.Text) - 1);
                }
                catch (System.Exception)
                { 
                
                }
            }
        }

        /// <summary>
        /// Only drops onto a queue have an effect: the call is handed to DragAndDropActiveCall with
        /// that queue's number, and any other target is ignored.
        /// </summary>
        private void grdQueueCalls_ItemDropped(object sender, _soldeLin.ExtendedControls.MyRadGridViewDropEnabled.ItemDroppedEventArgs e)
        {
            if (e.DropTarget is QueueInfo)
            {
                QueueInfo targetQueue = (QueueInfo)e.DropTarget;
                DragAndDropActiveCall.OnActiveCallDrop(e.Args, targetQueue.Number);
            }
        }
    }
}
