using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;
using Telerik.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.MyPhoneClient;
using _soldeLin.MyPhoneClient.BusyLamp;
using _soldeLin.MyPhoneClient.MyConnections;
using _soldeLin.Model;
using _soldeLin.Views;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// Profile settings changed here and kept in the active profile.
    /// </summary>
    public static class PendingProfileUpdate
    {
        public enum AProfileStates
        {
            EnableAutoAnswer,
            DisableAutoAnswer
        }
    }

    /// <summary>
    /// A call ringing in a call slot, offered for answer or decline.
    /// </summary>
    public class RingingCall
    {
        public RingingCall(int slot, string caller)
        {
            Slot = slot;
            Caller = caller;
        }

        public int Slot { get; private set; }

        public string Caller { get; private set; }
    }

    /// <summary>
    /// What the dial pad and the other views share: the signed-in user's state (the MyPhoneVM of
    /// the active profile), the calls of the user's own extension, the ringing calls, and the
    /// session with the phone server. When Biz asks for the login, the active profile logs in to
    /// its server off the UI thread, App.Channel is set, the MyPhoneVM is initialized from the
    /// server's state, and from then on every push of the server is applied on the UI thread to
    /// the MyPhoneVM, the views' data controllers and the chat.
    /// </summary>
    public class DialPadOperationsVM : BaseNotifyPropertyChanged, IDialpadOperationsVM
    {
        private static readonly DialPadOperationsVM _instance = new DialPadOperationsVM();

        private readonly ObservableCollection<RingingCall> _ringingCalls = new ObservableCollection<RingingCall>();
        private readonly ICommand _defaultBusyLampCommand;
        private IMyPhoneVM _currentUserProfileInfo;
        private ViewModel.Wallboard.WallboardVM _wallboard;
        private IMyPhoneClientChannel _sessionChannel;
        private string _profileId;
        private bool _loggingIn;
        // pushes of the channel logging in, applied once its session starts
        private readonly System.Collections.Generic.List<Tuple<object, IExtensible>> _earlyPushes = new System.Collections.Generic.List<Tuple<object, IExtensible>>();
        private bool _loadingData;
        private bool _phoneBookRegistered;
        private bool _isVideoEnabled;
        private string _audioDeviceError;
        private string _audioDeviceErrorDetails;

        private DialPadOperationsVM()
        {
            ResourceLoader = new ResourceLoader(Application.Current);
            MyConnections = new MyConnectionsVM();
            AutoAnswer = new AutoAnswerVM();
            DataChangedManager = new DataChangedManager();
            _defaultBusyLampCommand = new DelegateCommand(CallBusyLamp);
            SetProfile(Biz.Instance.GetActiveProfile());
            Biz.Instance.RequestMyPhoneLogin += sender => Login();
        }

        public static DialPadOperationsVM Instance
        {
            get { return _instance; }
        }

        public IResourceLoader ResourceLoader { get; private set; }

        /// <summary>
        /// The signed-in user's state; built for the active profile, initialized once logged in.
        /// </summary>
        public IMyPhoneVM CurrentUserProfileInfo
        {
            get { return _currentUserProfileInfo; }
            private set
            {
                if (_currentUserProfileInfo != null)
                    _currentUserProfileInfo.PropertyChanged -= CurrentUserProfileInfo_PropertyChanged;
                _currentUserProfileInfo = value;
                if (_currentUserProfileInfo != null)
                    _currentUserProfileInfo.PropertyChanged += CurrentUserProfileInfo_PropertyChanged;
                OnPropertyChanged("CurrentUserProfileInfo");
                OnPropertyChanged("ChatStatus");
            }
        }

        public ViewModel.Switchboard.SwitchboardVM Switchboard { get; private set; }

        /// <summary>
        /// The data controllers (views) that load from the channel and take its pushes.
        /// </summary>
        internal IDataChangedManager DataChangedManager { get; private set; }

        public MyConnectionsVM MyConnections { get; private set; }

        public ObservableCollection<MyPhoneLocalConnection> MyPhoneLocalConnections
        {
            get { return MyConnections.MyPhoneLocalConnections; }
        }

        public ObservableCollection<RingingCall> RingingCalls
        {
            get { return _ringingCalls; }
        }

        public AutoAnswerVM AutoAnswer { get; private set; }

        public ResponseSystemParameters SystemParameters
        {
            get { return CurrentUserProfileInfo == null ? null : CurrentUserProfileInfo.SystemParameters; }
        }

        /// <summary>
        /// The user's extension as the server keeps it; null while not logged in.
        /// </summary>
        public MyExtensionInfo CurrentExtensionInfo
        {
            get { return App.Channel == null ? null : App.Channel.MyInfo; }
        }

        public ChatStatusType ChatStatus
        {
            get { return CurrentUserProfileInfo == null ? default(ChatStatusType) : CurrentUserProfileInfo.ChatStatus; }
        }

        public bool LoadingData
        {
            get { return _loadingData; }
            set { SetField(ref _loadingData, value, "LoadingData"); }
        }

        public bool IsVideoEnabled
        {
            get { return _isVideoEnabled; }
            set { SetField(ref _isVideoEnabled, value, "IsVideoEnabled"); }
        }

        /// <summary>
        /// Set at start when no microphone or speaker is found.
        /// </summary>
        public string AudioDeviceError
        {
            get { return _audioDeviceError; }
            set { SetField(ref _audioDeviceError, value, "AudioDeviceError"); }
        }

        public string AudioDeviceErrorDetails
        {
            get { return _audioDeviceErrorDetails; }
            set { SetField(ref _audioDeviceErrorDetails, value, "AudioDeviceErrorDetails"); }
        }

        /// <summary>
        /// The number without the characters it is written with: "+1 (555) 123-45" gives
        /// "+155512345".
        /// </summary>
        public string StripSpecialCharaceters(string number)
        {
            return number.SanitizeNumberContact();
        }

        public bool IsExtensionBlockedForChat(string extensionNumber, string bridge)
        {
            return CurrentUserProfileInfo != null && CurrentUserProfileInfo.ChatBlock.IsExtensionBlockedForChat(extensionNumber, bridge);
        }

        public void AddRingingCall(int slot, string caller)
        {
            _ringingCalls.Add(new RingingCall(slot, caller));
        }

        public void RemoveRingingCall(RingingCall call)
        {
            _ringingCalls.Remove(call);
        }

        /// <summary>
        /// The status text the server sent for one of the user's forwarding profiles.
        /// </summary>
        public void ChangeExtendedStatus(int profileId, string customMessage)
        {
            if (CurrentUserProfileInfo == null || CurrentUserProfileInfo.ProfileStatusItems == null)
                return;
            var item = CurrentUserProfileInfo.ProfileStatusItems.FirstOrDefault(x => x.ProfileId == profileId);
            if (item != null)
                item.ExtendedStatus = customMessage;
        }

        /// <summary>
        /// Keeps the auto-answer choice in the active profile and saves the configuration.
        /// </summary>
        public void SaveAutoAnswerField(PendingProfileUpdate.AProfileStates state)
        {
            var profile = Biz.Instance.GetActiveProfile();
            if (profile == null)
                return;
            profile.AutoAnswer = state == PendingProfileUpdate.AProfileStates.EnableAutoAnswer;
            ProfilesInfo.Instance.SaveConfigurationFile();
        }

        /// <summary>
        /// A call waiting in a parking is taken to the user's extension; any other call is put in
        /// the first free shared parking ("SP..."). Nothing happens when none is free.
        /// </summary>
        public void ParkCall(LocalConnection lc)
        {
            if (lc == null || App.Channel == null || !App.Channel.IsAuthenticated)
                return;

            string destination;
            if (lc.OwnerType == DnType.Parking)
            {
                var me = CurrentExtensionInfo;
                if (me == null)
                    return;
                destination = me.Number;
            }
            else
            {
                var parkings = App.Channel.Parkings;
                var free = parkings == null ? null : parkings.Items.FirstOrDefault(x => x.Number != null && x.Number.StartsWith("SP")
                    && (x.WaitingCalls == null || x.WaitingCalls.Items.Count == 0));
                if (free == null)
                    return;
                destination = free.Number;
            }

            var request = new RequestTransferCall { IsLocal = false, LocalConnectionId = lc.Id, Destination = destination };
            App.Channel.BeginRequest(request, ResponseHelper.ResponseAcknowledgementReceived, null);
        }

        /// <summary>
        /// Applies the accounts' changes: the engine mode follows the active profile (CTI or
        /// softphone), each changed profile's line is registered again or dropped (deleted or no
        /// longer active), the configuration is saved, and in CTI mode the login is asked for (a
        /// softphone line asks for it once registered).
        /// </summary>
        public void ConfigureAccounts(bool showWait = true)
        {
            var biz = Biz.Instance;
            var accounts = ProfilesInfo.Instance.Accounts.ProfileInfo;
            var wait = showWait ? App.GetMainWindow().ShowLoadingWindow(Application.Current.TryFindResource("PleaseWait").ToString(), true) : null;
            try
            {
                var active = biz.GetActiveProfile();
                bool useCTI = active == null || active.UseCTI;
                bool ctiChanged = biz.IsProfilesUsingCTI != useCTI;
                // leaving the softphone: its lines are dropped (unregistered) while still SIP lines
                if (ctiChanged && useCTI)
                    foreach (var row in accounts.Rows.Cast<AccountsData.ProfileInfoRow>().ToList())
                        biz.ProfileDeleted(row);
                biz.IsProfilesUsingCTI = useCTI;

                foreach (var row in accounts.Rows.Cast<AccountsData.ProfileInfoRow>().ToList())
                {
                    if (!ctiChanged && !ProfilesInfo.Instance.ProfileShouldBeReregistered(row))
                        continue;
                    if (row.RowState != DataRowState.Deleted && row.IsActive)
                        biz.ReregisterLine(row, 0);
                    else
                        biz.ProfileDeleted(row);
                }

                accounts.AcceptChanges();
                ProfilesInfo.Instance.SaveConfigurationFile();

                // a new mode starts a new session, so its login sees the registered phones anew
                if (active == null || active.ID != _profileId || ctiChanged)
                    SetProfile(active);
                if (biz.IsProfilesUsingCTI)
                    biz.OnRequestMyPhoneLogin();
            }
            finally
            {
                if (wait != null)
                    wait.Close();
            }
        }

        /// <summary>
        /// Builds the user's state for the profile (empty until logged in) and ends the session
        /// of the previous one.
        /// </summary>
        private void SetProfile(AccountsData.ProfileInfoRow profile)
        {
            EndSession();
            _profileId = profile == null ? null : profile.ID;
            var old = CurrentUserProfileInfo;
            Switchboard = new ViewModel.Switchboard.SwitchboardVM(profile);
            _wallboard = new ViewModel.Wallboard.WallboardVM(profile);
            CurrentUserProfileInfo = new MyPhoneVM(profile, Switchboard, _wallboard, ResourceLoader);
            OnPropertyChanged("Switchboard");
            if (old != null)
                old.Dispose();
        }

        /// <summary>
        /// Biz asks for the login at start in CTI mode and each time a line registers: the active
        /// profile logs in unless it already is.
        /// </summary>
        private async void Login()
        {
            var profile = Biz.Instance.GetActiveProfile();
            if (profile == null || _loggingIn)
                return;
            if (profile.ID == _profileId && App.Channel != null && App.Channel.IsAuthenticated)
                return;

            _loggingIn = true;
            IMyPhoneClientChannel channel = null;
            try
            {
                _earlyPushes.Clear();
                channel = await ServerSession.LoginAsync(profile, Channel_ServerEvent);
                if (channel == null)
                {
                    PluginLoader.callHandler.FireMyPhoneStatus(MyPhonePlugins.MyPhoneStatus.NoConnection);
                    return;
                }
                var parameters = await ServerSession.GetSystemParametersAsync(channel);
                StartSession(profile, channel, parameters);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when logging in to the phone server");
                Log.Exception(ex);
                if (channel != null && channel != _sessionChannel)
                {
                    channel.ServerEvent -= Channel_ServerEvent;
                    channel.Dispose();
                }
            }
            finally
            {
                _loggingIn = false;
            }
        }

        private void StartSession(AccountsData.ProfileInfoRow profile, IMyPhoneClientChannel channel, ResponseSystemParameters parameters)
        {
            if (profile.ID != _profileId)
                SetProfile(profile);
            else
                EndSession();

            channel.Disconnected += Channel_Disconnected;
            _sessionChannel = channel;
            App.Channel = channel;
            // The phone book's controller is registered at the first login, once, and takes the
            // phone book pushes from that session on.
            if (!_phoneBookRegistered)
            {
                DataChangedManager.RegisterDataController(ContactsDataChanged.Instance);
                _phoneBookRegistered = true;
            }

            var frontend = (IDeprecatedFrontend)App.GetMainWindow().GetControl(ControlInView.DialPad);
            CurrentUserProfileInfo.Initialize(parameters, channel.MyInfo, channel.LicenseType, _defaultBusyLampCommand, frontend);
            MainGlobalOperationsVM.Instance.ExtensionFullTitle = string.Format("{0} {1}", CurrentUserProfileInfo.ExtensionNumber, CurrentUserProfileInfo.FullName);
            OnPropertyChanged("CurrentUserProfileInfo");
            OnPropertyChanged("SystemParameters");
            DataChangedManager.UpdateAll();
            PluginLoader.callHandler.FireMyPhoneStatus(MyPhonePlugins.MyPhoneStatus.Connected);
            foreach (var early in _earlyPushes.Where(x => x.Item1 == channel).ToList())
                ApplyServerEvent(early.Item1, early.Item2);
            _earlyPushes.Clear();
        }

        /// <summary>
        /// Stops taking the pushes of the session's channel and clears what the views loaded from
        /// it; the channel is released (App.Channel keeps it, logged out, until the next login).
        /// </summary>
        private void EndSession()
        {
            var channel = _sessionChannel;
            if (channel == null)
                return;
            _sessionChannel = null;
            channel.ServerEvent -= Channel_ServerEvent;
            channel.Disconnected -= Channel_Disconnected;
            DataChangedManager.ClearAll();
            channel.Dispose();
        }

        /// <summary>
        /// The channel raises its pushes on its own thread: they are applied in order on the UI
        /// thread.
        /// </summary>
        private void Channel_ServerEvent(object sender, IExtensible message)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => ApplyServerEvent(sender, message)));
        }

        /// <summary>
        /// The session's connection to the server was lost: the plug-ins hear it.
        /// </summary>
        private void Channel_Disconnected(object sender, EventArgs e)
        {
            PluginLoader.callHandler.FireMyPhoneStatus(MyPhonePlugins.MyPhoneStatus.Disconnected);
        }

        private void ApplyServerEvent(object sender, IExtensible message)
        {
            // a push of the channel logging in waits for its session; one of a channel already
            // left behind is dropped
            if (sender != _sessionChannel)
            {
                if (_loggingIn)
                    _earlyPushes.Add(Tuple.Create(sender, message));
                return;
            }

            var profileInfo = CurrentUserProfileInfo;
            try
            {
                profileInfo.OnMyPhoneMessage(message);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when applying {0} to the user's state", message.GetType().Name);
                Log.Exception(ex);
            }

            try
            {
                DataChangedManager.ProcessNotification(sender, message);
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when applying {0} to the views", message.GetType().Name);
                Log.Exception(ex);
            }

            if (profileInfo.ChatMessages != null)
            {
                profileInfo.ChatMessages.ProcessUpdate(App.Channel, message).ContinueWith(t =>
                {
                    Log.Error("Error occurred when applying {0} to the chat", message.GetType().Name);
                    Log.Exception(t.Exception);
                }, TaskContinuationOptions.OnlyOnFaulted);
                // then to the chat windows: the open one of the conversation, or opened, or left unread
                (message as ResponseMyMessages)?.Messages.ForEach(AppWindows.ChatMessageWindow.Received);
            }
        }

        private void CurrentUserProfileInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ChatStatus")
                OnPropertyChanged("ChatStatus");
        }

        /// <summary>
        /// The busy lamp of an extension or number calls it.
        /// </summary>
        private static void CallBusyLamp(object parameter)
        {
            var lamp = parameter as IBusyLampField;
            if (lamp == null || string.IsNullOrEmpty(lamp.Number))
                return;
            Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(lamp.Number, CallDestinationType.Extension));
        }
    }
}
