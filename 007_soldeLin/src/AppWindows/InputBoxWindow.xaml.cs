/*
 * Lets the user type a name or number, suggests phone book contacts as they type, and hands back a
 * dialable destination. Each text change is pushed into a DelayTimer. When the timer fires, the
 * paging manager reloads suggestions for the current text, or clears them if the text is empty,
 * and scrolling near the end of the list loads more. Picking a suggestion, pressing Return or
 * clicking OK stores the stripped number in Destination and closes with OK. The owner window is
 * disabled while this window is open and enabled again on closing.
 */
using _soldeLin.ExtendedControls.Delay;
using MyPhone.Notifications;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using _soldeLin.ExtendedControls;
using _soldeLin.Helpers;
using _soldeLin.Services;
using _soldeLin.Services.Paging;
using _soldeLin.Services.PhoneBook;
using _soldeLin.ViewModel;

namespace _soldeLin.AppWindows
{
    public partial class InputBoxWindow : MyWindow
    {
        /// <summary>
        /// Fed by a 25-per-page phone book pager and given the same container whose Items
        /// collection becomes the control's ItemsSource below.
        /// </summary>
        private readonly PagingManager<PhoneBookContact> phoneBookManager;
        /// <summary>
        /// Debounces typing: SearchTextChanged pushes each new text into it, and it later calls
        /// Timer_OnTimer.
        /// </summary>
        private readonly DelayTimer timer = new DelayTimer();

        public InputBoxWindow(Window parent)
        {
            Owner = parent;
            InitializeComponent();
            this.DataContext = this;
            txtEnterNameOrNumber.Focus();

            var pager = new PhoneBookPager(App.GetServices().GetPhoneBookService(), PhoneBookPager.SearchMode.Everything, pageSize: 25);
            var container = new InlineContactSeachboxVM();
            this.phoneBookManager = new PagingManager<PhoneBookContact>(pager, container, new SpecialExtensionsSource());
            txtEnterNameOrNumber.SearchTextChanged += this.TxtEnterNameOrNumber_SearchTextChanged;
            txtEnterNameOrNumber.ItemsSource = container.Items;
            // The phone book search has already matched the name or the number: every contact it
            // found is suggested.
            txtEnterNameOrNumber.FilteringBehavior = new NoMatchingFilteringBehaviour();

            // Delay before search
            this.timer.OnTimer += this.Timer_OnTimer;
            // The wait the timer applies before calling Timer_OnTimer with the pushed text.
            this.timer.Delay = 500;
        }

        /// <summary>
        /// The three settable strings carry data in and out: ShowTransferDialog fills the two
        /// labels, and the handlers fill Destination.
        /// </summary>
        public string WindowTitle { get; set; }
        public string InputLabel { get; set; }
        /// <summary>
        /// Left unset (null) when OK is clicked with empty text, and MakeTransfer then receives
        /// that value.
        /// </summary>
        public string Destination { get; set; }
        /// <summary>
        /// Only ever set to false in this window; when true, MakeTransfer prefixes the voicemail
        /// dial code.
        /// </summary>
        public bool IsVoiceMail { get; set; }

        public ObservableCollection<PhoneBookContact> Items
        {
            get
            {
                // Gives null if ItemsSource has been set to anything that is not an
                // ObservableCollection of contacts.
                return this.txtEnterNameOrNumber.ItemsSource as ObservableCollection<PhoneBookContact>;
            }
            set
            {
                this.txtEnterNameOrNumber.ItemsSource = value;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                // DragMove is only valid while the left button is down, hence the state check.
                DragMove();
            }
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            _CloseCancel();
        }

        private void txtEnterNameOrNumber_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (txtEnterNameOrNumber.SelectedItem != null)
            {
                // The as-cast gives null if the selected item is not a PhoneBookContact, and the next
                // lines then throw.
                PhoneBookContact curItem = txtEnterNameOrNumber.SelectedItem as PhoneBookContact;
                // The selected contact's number goes through the same StripSpecialCharaceters step
                // as typed input, so both paths give Destination the same form.
                txtEnterNameOrNumber.SearchText = string.Empty;
                txtEnterNameOrNumber.SearchText = curItem.OwnNumber.SanitizeNumberContact();
                Destination = DialPadOperationsVM.Instance.StripSpecialCharaceters(txtEnterNameOrNumber.SearchText);
                IsVoiceMail = false;
                _CloseOk();
            }
        }

        /// <summary>
        /// Preview stage, so the Escape is seen before the control handles it.
        /// </summary>
        private void txtEnterNameOrNumber_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // With suggestions showing, the first Escape is left to close the drop-down, and
                // only a second Escape closes the window.
                if (txtEnterNameOrNumber.IsDropDownOpen == false)
                {
                    _CloseCancel();
                }
            }
        }

        private void txtEnterNameOrNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // Return with empty text does nothing and keeps the window open.
            if (e.Key == Key.Return)
            {
                // Fix to avoid incorrect characters in number (like "+") for ISDN concatenation;
                if (!string.IsNullOrEmpty(txtEnterNameOrNumber.SearchText))
                {
                    Destination = DialPadOperationsVM.Instance.StripSpecialCharaceters(txtEnterNameOrNumber.SearchText);
                    _CloseOk();
                }
            }
        }

        /// <summary>
        /// Reads SearchText again instead of using the pushed data, so the search always uses the
        /// text as it is now.
        /// </summary>
        private async void Timer_OnTimer(object data)
        {
            string searchText = this.txtEnterNameOrNumber.SearchText;
            if (!string.IsNullOrEmpty(searchText))
            {
                await this.phoneBookManager.Reload(searchText);
            }
            else
            {
                // Empty text empties the suggestion list instead of running a search for
                // everything.
                this.phoneBookManager.Clear();
            }
        }

        private void SetBrushesAndIcons()
        {
            titleGrid.Background = MainGlobalOperationsVM.Instance.TitleBarBrush;
            Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;

            // Watermark textbox style
            this.txtEnterNameOrNumber.TextBoxStyle = this.Resources["WaterMarkTextBoxStyle"] as Style;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.Owner != null)
            {
                this.Owner.IsEnabled = false;
            }
            SetBrushesAndIcons();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Unlike Return, OK closes even with empty text, leaving Destination as it was.
            if (!string.IsNullOrEmpty(txtEnterNameOrNumber.SearchText))
            {
                Destination = DialPadOperationsVM.Instance.StripSpecialCharaceters(txtEnterNameOrNumber.SearchText);
            }
            _CloseOk();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _CloseCancel();
        }

        /// <summary>
        /// Sends a transfer only if the connection's capability mask has the CC_Transfer bit and
        /// the channel exists and is authenticated. Otherwise it does nothing. A failed
        /// acknowledgement or an exception is logged and not rethrown.
        /// </summary>
        public static void MakeTransfer(LocalConnection locaConnection, string destination, bool isVoiceMail)
        {
            try
            {
                // Bit test: with mask 0b0110 and a flag of 0b0100, mask AND flag gives 0b0100,
                // which equals the flag, so the transfer is allowed.
                if ((locaConnection.CallCapabilitiesMask.Value & (int)ConnectionCapabilities.CC_Transfer) == (int)ConnectionCapabilities.CC_Transfer && App.Channel != null && App.Channel.IsAuthenticated)
                {
                    var reqTransfer = new RequestTransferCall();
                    reqTransfer.IsLocal = false;
                    reqTransfer.LocalConnectionId = locaConnection.Id;
                    // Voicemail transfers dial the profile's VmailDialCode followed by the
                    // destination, for example code 8 and destination 200 give 8200.
                    reqTransfer.Destination = isVoiceMail ? (DialPadOperationsVM.Instance.CurrentUserProfileInfo.SystemParameters.VmailDialCode + destination) : destination;
                    ResponseAcknowledge retAck = App.Channel.Request(reqTransfer) as ResponseAcknowledge;
                    if (retAck != null && retAck.Success == false)
                    {
                        Log.Error(retAck.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }
        }

        public static void ShowTransferDialog(Window owner, LocalConnection locaConnection)
        {
            var inputWindow = new InputBoxWindow(owner)
            {
                WindowTitle = Application.Current.TryFindResource("TransferDialogScreen").ToString(),
                InputLabel = Application.Current.TryFindResource("DestinationTransferText").ToString()
            };

            // The callback reads Destination and IsVoiceMail from the window object when it runs,
            // not when it is built here.
            inputWindow.ShowFakeDialog(() =>
            {
                MakeTransfer(locaConnection, inputWindow.Destination, inputWindow.IsVoiceMail);
            });
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Unsubscribing first keeps a pending timer tick from reloading the phone book after
            // the window has started closing.
            this.timer.OnTimer -= Timer_OnTimer;
            base.OnClosing(e);
            if (Owner != null)
            {
                // The owner must be enabled again before Activate, or it could not take focus
                // back.
                Owner.IsEnabled = true;
                if (IsActive)
                {
                    Owner.Activate();
                }
            }
            // Clearing Owner detaches the window so closing it does not affect the parent window's
            // state any further.
            Owner = null;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private async void txtEnterNameOrNumber_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            if (ScrollHelper.ShouldLoadMore(e))
            {
                // Fetches the next page when ScrollHelper reports the list has been scrolled far
                // enough.
                await this.phoneBookManager.OnScroll();
            }
        }

        private void TxtEnterNameOrNumber_SearchTextChanged(object sender, EventArgs e)
        {
            string searchText = this.txtEnterNameOrNumber.SearchText;
            // Only queues the text; the search itself runs later in Timer_OnTimer.
            this.timer.PushData(searchText);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }
    }
}
