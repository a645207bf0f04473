/*
 * Code-behind for a grid of active queue calls with a right-click menu of call actions. A
 * right-click on a row stores that row's call in _selectedQueueActiveCall. The menu's Opening
 * handler then shows or hides each entry based on the call's capability bits and queue state. Most
 * click handlers build a request for the call's local connection, send it over App.Channel, and
 * log a failed acknowledgement; transfers go through InputBoxWindow instead. The right-click has
 * to happen before the menu opens, because the Opening handler and most actions read the field it
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using _soldeLin.Model;
using _soldeLin.Helpers;
using _soldeLin.ViewModel.Queue;
using MyPhone.Notifications;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using ResponseAcknowledge = MyPhone.Notifications.ResponseAcknowledge;

namespace _soldeLin.Views.Queue
{
    /// <summary>
    /// Interaction logic for QueueActiveCallsView.xaml
    /// </summary>
    public partial class QueueActiveCallsView
    {
        /// <summary>
        /// Both properties default to null and have no change callback, so setting one only stores
        /// the value for bindings to read.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(@"ItemsSource", typeof(object), typeof(QueueActiveCallsView), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Layout is registered as IQueueActiveCallsLayout, so even though its wrapper is typed
        /// object, SetValue throws for a value of any other type.
        /// </summary>
        public static readonly DependencyProperty LayoutProperty = DependencyProperty.Register(@"Layout", typeof(IQueueActiveCallsLayout), typeof(QueueActiveCallsView), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Single-bit flags tested against a call's capability mask; for example, a mask of 13 (1 +
        /// 4 + 8) allows drop, transfer and pickup but not barge-in (16).
        /// </summary>
        private const int CapabilityDrop = 1;
        private const int CapabilityTransfer = 4;
        private const int CapabilityPickup = 8;
        private const int CapabilityBargeIn = 16;

        /// <summary>
        /// Set on every right-click and read when the menu opens and by most actions; it is null
        /// when the click missed every row.
        /// </summary>
        private ViewModel.QueueActiveCall _selectedQueueActiveCall;

        public object ItemsSource
        {
            get
            {
                return GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        public object Layout
        {
            get
            {
                return GetValue(LayoutProperty);
            }
            set
            {
                SetValue(LayoutProperty, value);
            }
        }

        public QueueActiveCallsView()
        {
            InitializeComponent();

            // With the grid's DataContext set to the view itself, bindings inside the grid without
            // a source resolve against ItemsSource and Layout on this control.
            grdActiveCalls.DataContext = this;
        }

        void grdActiveCalls_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Cleared first so that a right-click outside any row leaves no call selected, and the
            // Opening handler then closes the menu.
            _selectedQueueActiveCall = null;
            var fe = e.OriginalSource as FrameworkElement;
            // ParentOfType walks up the visual tree from the clicked element to the enclosing grid
            // row, if there is one.
            GridViewRow row = fe.ParentOfType<GridViewRow>();
            if (row != null)
            {
                this._selectedQueueActiveCall = row.DataContext as _soldeLin.ViewModel.QueueActiveCall;
                row.IsSelected = true;
            }
        }

        /// <summary>
        /// Sets each menu item's visibility by fixed index: 0 by the pickup bit, 1, 2 and 5 by the
        /// transfer bit, 3 by the drop bit, 4 by parkings plus the transfer bit, and 6 to 8 by the
        /// barge-in bit. Reordering the menu's items changes which entry each index controls.
        /// </summary>
        private void activeCallsContextMenu_Opening(object sender, RadRoutedEventArgs e)
        {
            RadContextMenu menu = e.OriginalSource as RadContextMenu;
            if (menu != null)
            {
                if (this._selectedQueueActiveCall != null)
                {
                    // The returned int is used as the mask that the capability constants test.
                    int caps = _soldeLin.ViewModel.ActiveCalls.LocalConnectionUtils.UpdateConnectionCapabilities(this._selectedQueueActiveCall.LocalConnection);

                    ((RadMenuItem)menu.Items[3]).Visibility = (caps & CapabilityDrop) == CapabilityDrop
                                                               ? Visibility.Visible
                                                               : Visibility.Collapsed;

                    var canTransfer = (caps & CapabilityTransfer) == CapabilityTransfer;
                    ((RadMenuItem)menu.Items[1]).Visibility = canTransfer ? Visibility.Visible : Visibility.Collapsed;

                    // For example, a connected call with mask 20 (4 + 16) shows items 1, 2, 5, 6,
                    // 7 and 8 but hides item 3, since bit 1 is not set. A waiting call with the
                    // same mask shows only items 1 and 4, the latter only if parkings exist.
                    switch (this._selectedQueueActiveCall.State)
                    {
                        case ActiveQueueCallState.Waiting:
                        case ActiveQueueCallState.Breached:
                            ((RadMenuItem)menu.Items[0]).Visibility = (caps & CapabilityPickup) == CapabilityPickup ? Visibility.Visible : Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[2]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[4]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[5]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[6]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[7]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[8]).Visibility = Visibility.Collapsed;
                            break;
                        case ActiveQueueCallState.Connected:
                            ((RadMenuItem)menu.Items[0]).Visibility = Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[2]).Visibility = canTransfer ? Visibility.Visible : Visibility.Collapsed;

                            if ((caps & CapabilityTransfer) == CapabilityTransfer)
                            {
                                ((RadMenuItem)menu.Items[5]).Visibility = Visibility.Visible;
                            }
                            else
                            {
                                ((RadMenuItem)menu.Items[5]).Visibility = Visibility.Collapsed;
                            }

                            ((RadMenuItem)menu.Items[6]).Visibility = (caps & CapabilityBargeIn) == CapabilityBargeIn ? Visibility.Visible : Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[7]).Visibility = (caps & CapabilityBargeIn) == CapabilityBargeIn ? Visibility.Visible : Visibility.Collapsed;
                            ((RadMenuItem)menu.Items[8]).Visibility = (caps & CapabilityBargeIn) == CapabilityBargeIn ? Visibility.Visible : Visibility.Collapsed;
                            break;
                    }

                    // This block runs after the switch, so it decides item 4 for every state,
                    // including waiting calls for which the switch had just hidden it.
                    if (App.Channel.Parkings != null && App.Channel.Parkings.Items.Count > 0)
                    {
                        if (canTransfer)
                        {
                            RadMenuItem pk = (RadMenuItem)menu.Items[4];

                            // A connection owned by a parking place gets Unpark, which transfers it to
                            // the current user's extension; any other owner gets Park.
                            if (_selectedQueueActiveCall.LocalConnection.OwnerType == MyPhone.Notifications.DnType.Parking)
                            {
                                pk.Header = Application.Current.TryFindResource("Unpark").ToString();
                                pk.IconTemplate = this.Resources["iconUnParkTemplate"] as DataTemplate;
                            }
                            else
                            {
                                pk.Header = Application.Current.TryFindResource("Park").ToString();
                                pk.IconTemplate = this.Resources["iconParkTemplate"] as DataTemplate;
                            }
                            
                            pk.Tag = this._selectedQueueActiveCall.LocalConnection;
                            pk.Visibility = Visibility.Visible;
                        }
                        else
                            ((RadMenuItem)menu.Items[4]).Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ((RadMenuItem)menu.Items[4]).Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    // With no row under the right-click there is nothing to act on, so the menu is
                    // closed and item visibilities stay as they were.
                    menu.IsOpen = false;
                }

                // Every item is cast to RadMenuItem, so the menu must hold only RadMenuItem
                // entries; a menu with no visible item is closed rather than shown empty.
                var hasVisibleItems = false;
                foreach (var i in menu.Items)
                {
                    if (((RadMenuItem)i).Visibility == System.Windows.Visibility.Visible)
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
        /// Sends a pickup request only when the connection has the pickup bit and the channel is
        /// authenticated; otherwise it returns without any message.
        /// </summary>
        private void menuPickUp_Click(object sender, RadRoutedEventArgs e)
        {
            if (this._selectedQueueActiveCall == null)
            {
                return;
            }

            MyPhone.Notifications.LocalConnection localConnection = this._selectedQueueActiveCall.LocalConnection;
            if (localConnection == null)
            {
                return;
            }

            try
            {
                if (((localConnection.CallCapabilitiesMask.Value & CapabilityPickup) == CapabilityPickup) && (App.Channel != null) && App.Channel.IsAuthenticated)
                {
                    MyPhone.Notifications.RequestPickupCall request = new MyPhone.Notifications.RequestPickupCall();
                    request.LocalConnectionId = localConnection.Id;
                    // Only an acknowledgement whose Success is explicitly false is logged; a null
                    // Success or another response type is ignored.
                    ResponseAcknowledge op = App.Channel.Request(request) as ResponseAcknowledge;
                    if (op != null)
                    {
                        if ((op.Success.HasValue) && (!op.Success.Value))
                        {
                            Log.Error(op.Message);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception.ToString());
            }
        }

        private void menuTransfer_Click(object sender, RadRoutedEventArgs e)
        {
            if (this._selectedQueueActiveCall == null)
            {
                return;
            }

            // The transfer target is chosen in a dialog owned by this view's window.
            _soldeLin.AppWindows.InputBoxWindow.ShowTransferDialog(Window.GetWindow(this), this._selectedQueueActiveCall.LocalConnection);
        }

        private void menuTransferToVoicemail_Click(object sender, RadRoutedEventArgs e)
        {
            if (this._selectedQueueActiveCall == null || (this._selectedQueueActiveCall.LocalConnection == null))
            {
                return;
            }
            // Transfers straight to the current user's extension number, with the third argument
            // set to true and no dialog shown.
            _soldeLin.AppWindows.InputBoxWindow.MakeTransfer(this._selectedQueueActiveCall.LocalConnection, _soldeLin.ViewModel.DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber, true);
        }

        private void menuDrop_Click(object sender, RadRoutedEventArgs e)
        {
            if (this._selectedQueueActiveCall == null)
            {
                return;
            }

            MyPhone.Notifications.LocalConnection localConnection = this._selectedQueueActiveCall.LocalConnection;
            if (localConnection == null)
            {
                return;
            }

            try
            {
                if (((localConnection.CallCapabilitiesMask.Value & CapabilityDrop) == CapabilityDrop) && (App.Channel != null) && App.Channel.IsAuthenticated)
                {
                    MyPhone.Notifications.RequestDropCall request = new MyPhone.Notifications.RequestDropCall();
                    request.IsLocal = false;
                    request.LocalConnectionId = localConnection.Id;
                    ResponseAcknowledge op = App.Channel.Request(request) as ResponseAcknowledge;
                    if (op != null)
                    {
                        if ((op.Success.HasValue) && (!op.Success.Value))
                        {
                            Log.Error(op.Message);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception.ToString());
            }
        }

        private void menuPark_Click(object sender, RadRoutedEventArgs e)
        {
            // The connection comes from the Tag set when the menu opened, not from
            // _selectedQueueActiveCall; a null Tag or missing mask lands in the catch, as in the
            // other actions.
            MyPhone.Notifications.LocalConnection localConnection = ((HeaderedItemsControl)sender).Tag as MyPhone.Notifications.LocalConnection;
            try
            {
                // The transfer bit gates both park and unpark, matching the check that made the
                // item visible.
                if (((localConnection.CallCapabilitiesMask.Value & CapabilityTransfer) == CapabilityTransfer) && (App.Channel != null) && App.Channel.IsAuthenticated)
                {
                    MyPhone.Notifications.RequestTransferCall request = new MyPhone.Notifications.RequestTransferCall();
                    request.IsLocal = false;
                    request.LocalConnectionId = localConnection.Id;
                    if (localConnection.OwnerType == MyPhone.Notifications.DnType.Parking)
                    {
                        request.Destination = _soldeLin.ViewModel.DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber;
                    }
                    else
                    {
                        var availableParkings = App.Channel.Parkings.Items;
                        // Takes the first parking whose number starts with "SP" and that holds no
                        // waiting calls; for example, with SP0 holding one call and SP1 empty, the
                        // call goes to SP1.
                        MyPhone.Notifications.ParkingInfo parkingInfo = availableParkings.FirstOrDefault(x => x.Number.StartsWith("SP") && (x.WaitingCalls == null || x.WaitingCalls.Items.Count == 0));
                        // When every such parking is occupied, the handler returns without sending
                        // or logging anything.
                        if (parkingInfo == null)
                        {
                            return;
                        }

                        request.Destination = parkingInfo.Number;
                    }

                    ResponseAcknowledge op = App.Channel.Request(request) as ResponseAcknowledge;
                    if (op != null)
                    {
                        if ((op.Success.HasValue) && (!op.Success.Value))
                        {
                            Log.Error(op.Message);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception.ToString());
            }
        }

        /// <summary>
        /// Records the stored call; unlike the other actions, it checks no capability bit before
        /// sending.
        /// </summary>
        private void menuRecord_Click(object sender, RadRoutedEventArgs e)
        {
            try
            {
                if (_selectedQueueActiveCall != null)
                {
                    var lc = _selectedQueueActiveCall.LocalConnection;
                    if (lc != null && (App.Channel != null) && App.Channel.IsAuthenticated)
                    {
                        MyPhone.Notifications.RequestRecordCall request = new MyPhone.Notifications.RequestRecordCall();
                        // IsLocal is true only when the call's owner DN equals the current user's
                        // extension, and that owner DN also becomes the recording folder.
                        request.IsLocal = lc.OwnerDn == _soldeLin.ViewModel.DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber;
                        request.LocalConnectionId = lc.Id;
                        request.Folder = lc.OwnerDn;
                        ResponseAcknowledge op = App.Channel.Request(request) as ResponseAcknowledge;
                        // An explicit failure is shown in a message box titled with the Record
                        // resource, and the local recording flag is left unchanged.
                        if (op != null && ((op.Success.HasValue) && (!op.Success.Value)))
                        {
                            MessageBox.Show(op.Message, this.TryFindResource("Record").ToString());
                            return;
                        }

                        // Otherwise the matching dial-pad connection is marked as recording, and
                        // the dial pad view's call options are updated for it.
                        var myPhoneLocalConnection = _soldeLin.ViewModel.DialPadOperationsVM.Instance.MyPhoneLocalConnections.Where(x => x.ID == lc.Id).FirstOrDefault();
                        if (myPhoneLocalConnection != null)
                        {
                            myPhoneLocalConnection.IsRecordingOn = true;
                            var mainWindow = Application.Current.MainWindow as MainWindow;
                            if (mainWindow != null)
                            {
                                var dialPadView = mainWindow.GetControl(ControlInView.DialPad) as DialPadView;
                                if (dialPadView != null)
                                {
                                    dialPadView.UpdateCallOptions(null, myPhoneLocalConnection);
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
        /// The three barge-in handlers differ only in the BargeInMode they pass to DoBargeIn.
        /// </summary>
        private void menuBargeIn_Click(object sender, RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall != null)
            {
                DoBargeIn(_selectedQueueActiveCall.LocalConnection, BargeInMode.BargeIn);
            }
        }

        private void menuListen_Click(object sender, RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall != null)
            {
                DoBargeIn(_selectedQueueActiveCall.LocalConnection, BargeInMode.Listen);
            }
        }

        private void menuWhisper_Click(object sender, RadRoutedEventArgs e)
        {
            if (_selectedQueueActiveCall != null)
            {
                DoBargeIn(_selectedQueueActiveCall.LocalConnection, BargeInMode.Whisper);
            }
        }

        /// <summary>
        /// Sends the request with the given mode when the connection has bit 16 and the channel is
        /// authenticated; a null connection throws inside the try and is logged.
        /// </summary>
        private void DoBargeIn(MyPhone.Notifications.LocalConnection lc, BargeInMode mode)
        {
            try
            {
                if (((lc.CallCapabilitiesMask.Value & CapabilityBargeIn) == CapabilityBargeIn) && (App.Channel != null) && App.Channel.IsAuthenticated)
                {
                    MyPhone.Notifications.RequestBargeInCall request = new MyPhone.Notifications.RequestBargeInCall();
                    request.LocalConnectionId = lc.Id;
                    request.mode = mode;
                    ResponseAcknowledge op = App.Channel.Request(request) as ResponseAcknowledge;
                    if (op != null)
                    {
                        if ((op.Success.HasValue) && (!op.Success.Value))
                        {
                            Log.Error(op.Message);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception.ToString());
            }
        }
    }
}
