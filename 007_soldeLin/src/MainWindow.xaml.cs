using System.Linq;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient;
using _soldeLin.ViewModel;

namespace _soldeLin
{
    /// <summary>
    /// The main window: hosts the dial pad and the views Biz asks for (ControlInViewChanged),
    /// switched by MainWindowControlManager.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly MainWindowControlManager _controlManager = new MainWindowControlManager(DialPadOperationsVM.Instance.DataChangedManager);
        private bool? _focusStealingLock;

        public MainWindow()
        {
            InitializeComponent();
            ViewHost.Children.Insert(0, _controlManager.GetControl(ControlInView.DialPad));
            // The views that load from the channel (IDataChanged) are made and registered now, so
            // login's UpdateAll loads them before they are first shown.
            foreach (var view in new[] { ControlInView.VoiceMailInfo, ControlInView.ConferenceParticipant, ControlInView.ConferenceParticipantExplicit })
                _controlManager.AddUserControl(view);
            Biz.Instance.ControlInViewChanged += (sender, e) => ShowControlInView(e.ControlView);
            // An operations view shows the item it is raised for (its DataContext).
            void ShowFor(ControlInView view, object item) { GetControl(view).DataContext = item; ShowControlInView(view); }
            Biz.Instance.VoiceMailInfoOperationChanged += (sender, e) => ShowFor(ControlInView.VoiceMailInfoOperations, e.VoiceMailInfo);
            Biz.Instance.CallHistoryOperationChanged += (sender, e) => ShowFor(ControlInView.CallHistoryInfoOperations, e.CallHistoryItem);
            Biz.Instance.ContactInfoOperationChanged += (sender, e) => ShowFor(ControlInView.ContactInfoPhoneOperations, e.PhoneContact);
            Biz.Instance.PresenceInfoOperationChanged += (sender, e) => ShowFor(ControlInView.PresenceInfoPhoneOperations, e.PresenceInfo);
            // chat: the contact menu's and the presence menu's Chat items, a message within a call
            Biz.Instance.StartChat += (sender, e) => ChatMessageWindow.Open(e.ExtensionNumber, e.DisplayName, e.BridgeNumber);
            Biz.Instance.StartGroupChat += (sender, e) => GroupChatMessageWindow.Open(e.Participants.Keys);
            Biz.Instance.CallMessageArrived += (sender, e) => DialPadOperationsVM.Instance.CurrentUserProfileInfo.ChatMessages.SendMessageToMe(e.SmsContent, e.Call.getCallInfo().otherSIPIDNumber);
        }

        /// <summary>
        /// The loading window shown while the program starts; the dial pad closes it once loaded.
        /// </summary>
        public LoadingWindow.LoadingWindowParams LoadingWindow { get; set; }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadingWindow = ShowLoadingWindow(TryFindResource("PleaseWait").ToString(), false);
        }

        private void NavigationBar_Click(object sender, RoutedEventArgs e)
        {
            var tag = (e.OriginalSource as FrameworkElement)?.Tag;
            if (tag is ControlInView)
                Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs((ControlInView)tag));
        }

        private void btnAccounts_Click(object sender, RoutedEventArgs e)
        {
            ShowWindow<Accounts>();
        }

        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            ShowWindow<AdvancedSettingsWindow>();
        }

        /// <summary>
        /// The switchboard window opens again at the next start until the user closes it.
        /// </summary>
        private void btnSwitchboard_Click(object sender, RoutedEventArgs e)
        {
            App.IsPresenceWindowRequired = true;
            ShowWindow<SwitchboardWindow>();
        }

        /// <summary>
        /// Brings the open window of that type forward, or opens one.
        /// </summary>
        public static void ShowWindow<T>() where T : Window, new()
        {
            var window = Application.Current.Windows.OfType<T>().FirstOrDefault() ?? new T();
            window.Show();
            window.Activate();
        }

        public UserControl GetControl(ControlInView control)
        {
            return _controlManager.GetControl(control);
        }

        public bool IsControlInView(ControlInView control)
        {
            return _controlManager.IsInView(control);
        }

        public void ShowControlInView(ControlInView control)
        {
            _controlManager.ShowControlInView(ViewPlaceholder, control);
        }

        /// <summary>
        /// Covers the window's content with a loading message until the returned parameters are
        /// closed; disableWindow also keeps the window disabled until then.
        /// </summary>
        public LoadingWindow.LoadingWindowParams ShowLoadingWindow(string text, bool disableWindow)
        {
            var content = (FrameworkElement)Content;
            var loading = new LoadingWindow.LoadingWindowParams
            {
                TopLeft = content.PointToScreen(new Point(0, 0)),
                Size = new Point(content.ActualWidth, content.ActualHeight),
                Text = text,
                Parent = this,
                DisableParent = disableWindow
            };
            loading.Show();
            return loading;
        }

        /// <summary>
        /// Closes the accounts window left open with no account in it, as provisioning brings one.
        /// </summary>
        public void CheckAndCloseEmptyAccountsWindow()
        {
            if (ProfilesInfo.Instance.Accounts.ProfileInfo.Count > 0)
                return;
            foreach (var window in Application.Current.Windows.OfType<Accounts>().ToList())
                window.Close();
        }

        /// <summary>
        /// Whether the window takes the focus for a call: the locked value while
        /// LockFocusStealing holds, else the StealFocusOnIncomingCall setting.
        /// </summary>
        public bool StealsFocus
        {
            get { return _focusStealingLock ?? ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.StealFocusOnIncomingCall; }
        }

        public void LockFocusStealing(bool stealFocus)
        {
            _focusStealingLock = stealFocus;
        }

        public void UnlockFocusStealing()
        {
            _focusStealingLock = null;
        }
    }
}
