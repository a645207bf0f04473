/*
 * Tracks which call slot is current, the dialer state and the transfer flags. Button, headset,
 * hotkey and server events become operations on Biz; in CTI mode they become desk-phone commands
 * or phone-server requests instead. A slot may hold an engine call, a phone-server local
 * connection, or neither. Most operations look at the engine call first and fall back to the
 * connection. ShowCurrentSlot and UpdateCallOptionsInUIThread rebuild what is shown from the
 * current slot's contents. Server notifications enter through ProcessNotification, are mirrored in
 * MyConnections, and in CTI mode choose slots and dialer states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using MyPhoneLocalConnection = _soldeLin.Model.MyPhoneLocalConnection;
using _soldeLin.MyPhoneClient;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using VCEWindows8Agent;

namespace _soldeLin.Views
{
    /// <summary>
    /// The dial pad's state (current call slot, dialer state, transfer), the call operations its
    /// buttons start, and the routing of the phone server's connection updates in CTI mode.
    /// </summary>
    public partial class DialPadView : IDataChanged, IDeprecatedFrontend
    {
        /// <summary>
        /// The duration passed to SetBurstStatus for every short status message in this part.
        /// </summary>
        private const int BURST_SHORT = 3000;
        private const string acceptedDTMFCharacters = "0123456789*#";

        /// <summary>
        /// Index of the slot the dial pad shows. SetCurrentSlot keeps it equal to Biz's current
        /// slot and refuses Biz.INVALID_INDEX.
        /// </summary>
        private int _currentCallSlot;
        /// <summary>
        /// The view starts in the idle state, with no call and no number.
        /// </summary>
        private DialerState _dialerState = DialerState.NO_CALL_NO_NUMBER;
        /// <summary>
        /// Cleared on reset and whenever a transfer is committed or cancelled.
        /// </summary>
        private bool _transferHoldSucceeded;
        /// <summary>
        /// While true, UpdateLineStatusMessage leaves the status line untouched, so a short message
        /// is not overwritten by the registration text.
        /// </summary>
        private bool _showingBurstMessage;
        private readonly object _burstMessageTag = new object();
        /// <summary>
        /// The last number MakeOutgoingCall tried, used by redial. It is stored before the call is
        /// placed, so an attempt that fails afterwards still updates it.
        /// </summary>
        private string _lastDestination = string.Empty;
        private readonly HashSet<string> _launchedExternalApplicationCallIds = new HashSet<string>();
        private MessageWindow multipleCTIIPPhoneWindow;
        /// <summary>
        /// At most one toast is held. ShowToast closes the previous toast before opening a new one.
        /// </summary>
        private IncomingCallToast toastWindow;
        private readonly DialPadHeadset headset;

        /// <summary>
        /// Fallback brushes; SetIconsAndBrushes replaces each one only when its resource is found.
        /// </summary>
        private Brush _normalColor = Brushes.WhiteSmoke;
        private Brush _blueColor = Brushes.LightSkyBlue;
        private Brush _activeCallColor = Brushes.LightGreen;
        /// <summary>
        /// These stay null when the matching image resource is missing.
        /// </summary>
        private ImageSource _muteOn;
        private ImageSource _muteOff;
        private ImageSource _recordingOn;
        private ImageSource _recordingOff;

        private readonly Dictionary<MyPhonePlugins.Views, ControlInView> _pluginViewToView = new Dictionary<MyPhonePlugins.Views, ControlInView>
        {
            { MyPhonePlugins.Views.DialPad, ControlInView.DialPad },
            { MyPhonePlugins.Views.CallHistory, ControlInView.CallHistory },
            { MyPhonePlugins.Views.PhoneBookContacts, ControlInView.PhoneBookContacts },
            { MyPhonePlugins.Views.VoiceMailInfo, ControlInView.VoiceMailInfo }
        };

        public DialPadView()
        {
            InitializeComponent();
            // The headset gets the dispatcher and callbacks into this view. Its key presses go
            // through DialKey, just like keypad clicks.
            headset = new DialPadHeadset(Dispatcher, slot => IncomingCallAnswer(slot), HeadsetEndCall, HeadsetReject, HeadsetFlash, key => DialKey(key.ToString()));
            // The incoming-call list shows the view model's RingingCalls collection directly, so
            // adding and removing ringing calls updates the list.
            lstIncomingCalls.ItemsSource = DialPadOperationsVM.Instance.RingingCalls;
            // Starting from Biz's current slot keeps the view and Biz agreeing before any switch.
            _currentCallSlot = Biz.Instance.GetCurrentSlot();
            txtDialledNumberBox.TextChanged += (sender, e) =>
            {
                // the first key dialled on an open line ends its dial tone
                StopDialTone();
                // A null text is passed on as empty.
                NumberChanged(txtDialledNumberBox.Text ?? string.Empty);
            };
            // in CTI mode the status line names the desk phone the server reported last
            if (App.CTICommand != null)
                App.CTICommand.OnDeviceUpdate += device => Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Device updates are marshalled onto the dispatcher before the status line and
                    // key operations are refreshed.
                    UpdateLineStatusMessage();
                    ToggleDialPadKeyOperations();
                }));
        }

        /// <summary>
        /// What the main dial window shows, following the dialer state.
        /// </summary>
        public MyFrontendState MyFrontendState { get; private set; }

        private IConferenceListVM ConferencesVM { get; set; }

        private AccountsData.ApplicationGlobalSettingsRow GlobalSettings
        {
            get { return ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow; }
        }

        private bool IsPhoneModelSupportsCTI
        {
            get { return Biz.Instance.IsPhoneModelSupportsCTI; }
        }

        /// <summary>
        /// True while the current slot holds a call or a phone-server connection that has not ended.
        /// </summary>
        private bool IsInCall
        {
            // This always asks about the current slot. A ringing or dialing call counts as long as
            // it has not ended.
            get { return Biz.Instance.HasActiveCallOrLocalConnectionInSlot(_currentCallSlot); }
        }

        /// <summary>
        /// A number may be pasted while the number box takes input (no call dialing or talking in
        /// the current slot).
        /// </summary>
        private bool CanPasteNumberToDialPad
        {
            get { return txtDialledNumberBox.IsEnabled && IsVisible; }
        }

        private string ConferenceGatewayNumber
        {
            get
            {
                var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
                // Null when there is no profile or no extensions. Callers treat null or empty as
                // "no conference": MakeConferenceCall and StartPrivateConference return early, and
                // the conference button stays disabled.
                return profile != null && profile.Extensions != null ? profile.Extensions.ConferenceGatewayNumber : null;
            }
        }

        /// <summary>
        /// A call transferred here lands in the user's private conference.
        /// </summary>
        private string ConferenceTransferNumber
        {
            // The same gateway number, with no pin appended.
            get { return ConferenceGatewayNumber; }
        }

        #region current slot

        private IVCECall GetCurrentCall()
        {
            return Biz.Instance.GetCallInSlot(_currentCallSlot);
        }

        private MyPhoneLocalConnection GetCurrentLocalConnection()
        {
            return Biz.Instance.GetLocalConnectionInSlot(_currentCallSlot);
        }

        private void SetCurrentSlot(int slot)
        {
            // An invalid index is ignored, so this method never makes an invalid slot current.
            if (slot == Biz.INVALID_INDEX)
                return;

            int oldSlot = _currentCallSlot;
            _currentCallSlot = slot;
            // Biz is updated as well, so other code asking Biz for the current slot sees the same
            // index.
            Biz.Instance.SetCurrentSlot(slot);
            // The old slot's button is repainted only when the slot actually changed; the new
            // slot's button is always repainted.
            if (oldSlot != slot)
                UpdateSlotButton(oldSlot);
            UpdateSlotButton(slot);
        }

        /// <summary>
        /// Makes slot the current one and shows what it holds. With holdCurrent, an established
        /// call in the slot left behind is put on hold first (a line switch, an attended transfer);
        /// without it that call is left as it is.
        /// </summary>
        public void HandleCallSlotChanged(int slot, bool holdCurrent = true)
        {
            Biz.Instance.EnsureRunningInUiThread();
            if (slot == Biz.INVALID_INDEX)
                return;

            // For example, moving from slot 0 with an established call to slot 2 holds the call in
            // slot 0 first. Callers pass holdCurrent false when the slot left behind must keep its
            // state, as EndLine, CancelTransfer and StartPrivateConferenceByLocalConnection do.
            if (slot != _currentCallSlot && holdCurrent)
                HoldCallInSlot(_currentCallSlot);
            // The dial tone is stopped before the switch, so an open line's tone is not carried
            // into the new slot.
            StopDialTone();

            SetCurrentSlot(slot);
            ShowCurrentSlot();
        }

        private void HoldCallInSlot(int slot)
        {
            var call = Biz.Instance.GetCallInSlot(slot);
            // An engine call is held only when it is ESTABLISHED; a ringing, dialing or already
            // held call is left as it is.
            if (call != null && call.getState() == VCEManagedCallState.ESTABLISHED)
            {
                Biz.Instance.HoldCall(call);
                return;
            }

            var lc = Biz.Instance.GetLocalConnectionInSlot(slot);
            // A connection is held through the desk phone only when the slot has no engine call,
            // the connection is Connected, and the phone model supports CTI. In every other case
            // nothing is held.
            if (call == null && lc != null && lc.State == LocalConnectionState.Connected && IsPhoneModelSupportsCTI)
                HoldCallUsingPhysicalDevice();
        }

        /// <summary>
        /// Sets the dialer state, caller line, call options and timer from the current slot's call
        /// or connection; an empty slot shows the keypad.
        /// </summary>
        private void ShowCurrentSlot()
        {
            var call = GetCurrentCall();
            var lc = GetCurrentLocalConnection();
            // An engine call that has not ended wins. An ended call falls through to the
            // connection check, and then to the empty-slot branch.
            if (call != null && !Biz.IsEndedState(call.getState()))
            {
                SetDialerState(DialerStateOfCall(call));
                UpdateUserInfo(call, lc);
                UpdateCallOptions(call, lc);
                // A ringing call keeps the keypad visible instead of the call options, and
                // UpdateIncomingCallPanel at the end shows the answer panel.
                ToggleDialerCallOptions(call.getState() != VCEManagedCallState.RINGING);
            }
            else if (lc != null)
            {
                SetDialerState(DialerStateOfLocalConnection(lc));
                UpdateUserInfo(null, lc);
                UpdateCallOptions(null, lc);
                ToggleDialerCallOptions(lc.State != LocalConnectionState.Ringing);
            }
            else
            {
                ToggleDialerCallOptions(false);
                // An empty slot that is the target of an attended transfer stays in a transfer
                // state. Whether a number has been typed yet picks between the two transfer
                // states.
                if (Biz.Instance.GetAttendedTransferToSlot(_currentCallSlot) != Biz.INVALID_INDEX)
                    SetDialerState(string.IsNullOrWhiteSpace(txtDialledNumberBox.Text) ? DialerState.ATTENDANT_TRANSFER_PRESSED_NO_NUMBER : DialerState.ATTENDANT_TRANSFER_PRESSED_HAVE_NUMBER);
                else if (!string.IsNullOrWhiteSpace(txtDialledNumberBox.Text))
                    SetDialerState(DialerState.NO_CALL_HAVE_NUMBER);
                else if (IsAnyUILineBusy())
                {
                    // a free line taken while other lines hold calls: its dial tone until a number
                    // is dialled
                    SetDialerState(DialerState.NO_CALL_LINE_OPEN);
                    StartDialTone();
                }
                else
                    SetDialerState(DialerState.NO_CALL_NO_NUMBER);
                // Clears the caller line for the empty slot.
                UpdateUserInfo(null);
            }
            UpdateSlotButton(_currentCallSlot);
            UpdateIncomingCallPanel();
        }

        private static DialerState DialerStateOfCall(IVCECall call)
        {
            // HOLDREQUESTED is shown as HOLD. Every other state, ESTABLISHED included, is shown as
            // ESTABLISHED, because ShowCurrentSlot only calls this for calls that have not ended.
            switch (call.getState())
            {
                case VCEManagedCallState.RINGING:
                    return DialerState.RINGING;
                case VCEManagedCallState.DIALING:
                    return DialerState.DIALING;
                case VCEManagedCallState.HOLD:
                case VCEManagedCallState.HOLDREQUESTED:
                    return DialerState.HOLD;
                case VCEManagedCallState.HELD:
                    return DialerState.HELD;
                default:
                    return DialerState.ESTABLISHED;
            }
        }

        private static DialerState DialerStateOfLocalConnection(MyPhoneLocalConnection lc)
        {
            // Connected, and any state not listed here, is shown as ESTABLISHED.
            switch (lc.State)
            {
                case LocalConnectionState.Ringing:
                    return DialerState.RINGING;
                case LocalConnectionState.Dialing:
                    return DialerState.DIALING;
                case LocalConnectionState.WaitingForNewParty:
                    return DialerState.WAITINGFORNEWPARTY;
                default:
                    return DialerState.ESTABLISHED;
            }
        }

        /// <summary>
        /// True when a slot other than the current one holds a call or connection that has not
        /// ended.
        /// </summary>
        private bool IsAnyUILineBusy()
        {
            // Checks every slot from 0 to NUM_SLOTS - 1 except the current one. For example, with
            // the current slot at 1 and a call in slot 3, this returns true.
            for (int slot = 0; slot < Biz.NUM_SLOTS; ++slot)
            {
                if (slot != _currentCallSlot && Biz.Instance.HasActiveCallOrLocalConnectionInSlot(slot))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// NO_CALL_LINE_OPEN still counts as Initial. Every state not listed here, such as ringing,
        /// dialing, hold or DIALING_TRANSFER, maps to InCall.
        /// </summary>
        private static MyFrontendState DialerStateToMyFronEndState(DialerState state)
        {
            switch (state)
            {
                case DialerState.NO_CALL_NO_NUMBER:
                case DialerState.NO_CALL_LINE_OPEN:
                    return MyFrontendState.Initial;
                case DialerState.NO_CALL_HAVE_NUMBER:
                    return MyFrontendState.HasNumber;
                case DialerState.TRANSFER_PRESSED_NO_NUMBER:
                case DialerState.TRANSFER_PRESSED_HAVE_NUMBER:
                case DialerState.ATTENDANT_TRANSFER_PRESSED_NO_NUMBER:
                case DialerState.ATTENDANT_TRANSFER_PRESSED_HAVE_NUMBER:
                    return MyFrontendState.Transfer;
                default:
                    return MyFrontendState.InCall;
            }
        }

        private bool TransferPressed()
        {
            // Only true after Transfer is pressed and before CommitTransfer moves the state to
            // DIALING_TRANSFER.
            return _dialerState == DialerState.TRANSFER_PRESSED_NO_NUMBER || _dialerState == DialerState.TRANSFER_PRESSED_HAVE_NUMBER;
        }

        private bool AttendantTransferPressed()
        {
            return _dialerState == DialerState.ATTENDANT_TRANSFER_PRESSED_NO_NUMBER || _dialerState == DialerState.ATTENDANT_TRANSFER_PRESSED_HAVE_NUMBER;
        }

        private bool DialingTransfer()
        {
            return _dialerState == DialerState.DIALING_TRANSFER;
        }

        /// <summary>
        /// Back to the idle dial pad for the current configuration (after the accounts were
        /// changed); a call still in the current slot is shown again.
        /// </summary>
        public void ResetState()
        {
            Biz.Instance.EnsureRunningInUiThread();
            _transferHoldSucceeded = false;
            _showingBurstMessage = false;
            txtDialledNumberBox.Text = string.Empty;
            // The incoming-call panel is hidden only when nothing is ringing, so a waiting call
            // survives a reset.
            if (!DialPadOperationsVM.Instance.RingingCalls.Any())
                ToggleIncomingCall(false);
            SelectUIMode();
            ShowCurrentSlot();
            // All slot buttons are repainted, not only the current one, because the account change
            // may affect every line.
            for (int slot = 0; slot < Biz.NUM_SLOTS; ++slot)
                UpdateSlotButton(slot);
            UpdateUI();
        }

        #endregion

        #region outgoing calls

        /// <summary>
        /// Dials number from the current slot, or from the first free one when the current slot is
        /// busy: through the engine line (SIP), or in CTI mode through the desk phone when its model
        /// is supported and through the phone server otherwise.
        /// </summary>
        public void MakeOutgoingCall(string number, CallDestinationType destinationType = CallDestinationType.Extension, List<string> conferenceParticipants = null, bool isVideoCall = false)
        {
            Biz.Instance.EnsureRunningInUiThread();
            // Null becomes empty and the number is trimmed, so an input made only of spaces places
            // no call.
            number = (number ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(number))
                return;
            if (Biz.Instance.GetActiveProfile() == null)
            {
                SetBurstStatus(GetString("NoProfileConfigured"), BURST_SHORT);
                return;
            }

            // When the current slot is busy or invalid, the call moves to the first free slot.
            // HandleCallSlotChanged holds an established call in the slot left behind. For
            // example, talking on slot 0 with slot 1 free: slot 0 is held and slot 1 dials.
            if (_currentCallSlot == Biz.INVALID_INDEX || GetCurrentCall() != null || GetCurrentLocalConnection() != null)
            {
                int freeSlot = Biz.Instance.GetFirstFreeCallSlot();
                if (freeSlot == Biz.INVALID_INDEX)
                {
                    SetBurstStatus(GetString("NoFreeLine"), BURST_SHORT);
                    return;
                }
                HandleCallSlotChanged(freeSlot);
            }

            // Read after any slot switch, because ShowCurrentSlot sets the dialer state of the new
            // slot.
            bool attendedTransfer = AttendantTransferPressed();
            _lastDestination = number;
            StopDialTone();
            var callSlot = Biz.Instance.GetCallSlotByNumber(_currentCallSlot);
            // The slot's stored participants are replaced, not merged, and only when a participant
            // list was given.
            if (conferenceParticipants != null && callSlot != null)
            {
                callSlot.conferenceParticipants.Clear();
                callSlot.conferenceParticipants.AddRange(conferenceParticipants);
            }

            if (Biz.Instance.IsProfilesUsingCTI)
            {
                if (IsPhoneModelSupportsCTI)
                {
                    // Desk-phone commands run in the background, so their outcome is not known
                    // here. The number box is cleared and "calling" is shown either way.
                    if (attendedTransfer)
                        RunOnPhysicalDevice(device => device.AttendantTransfer(number));
                    else
                        RunOnPhysicalDevice(device => device.MakeCall(number));
                }
                else if (!RequestToServer(new RequestMakeCall { Destination = number }, "MakeCall"))
                {
                    // A refused or unsent server request returns before the number box is cleared
                    // and before participants are added.
                    SetDialerState(DialerState.NO_CALL_NO_NUMBER);
                    return;
                }
                txtDialledNumberBox.Text = string.Empty;
                SetBurstStatus(string.Format(GetString("CallingNumber"), number), BURST_SHORT);
            }
            else
            {
                // A null call means no line could place it. The dialer state stays as it was and
                // only the message is shown.
                var call = Biz.Instance.MakeCall(_currentCallSlot, number, destinationType, isVideoCall);
                if (call == null)
                {
                    SetBurstStatus(GetString("CallFailedNoLine"), BURST_SHORT);
                    return;
                }
                SetDialerState(DialerState.DIALING);
                UpdateUserInfo(call);
                UpdateCallOptions(call);
                ToggleDialerCallOptions(true);
                UpdateSlotButton(_currentCallSlot);
                CheckPowerControl();
            }

            // Participants are handed to the conference API once the call has been started in
            // either mode. Early returns above skip this step.
            if (conferenceParticipants != null && conferenceParticipants.Count > 0)
                ConferenceAPI.AddConferenceParticipants(conferenceParticipants);
        }

        /// <summary>
        /// Dials into the conference with the given pin through the conference gateway.
        /// </summary>
        public void MakeConferenceCall(string pin)
        {
            var gateway = ConferenceGatewayNumber;
            if (string.IsNullOrEmpty(gateway))
                return;

            // For example, gateway 700 with pin 1234 dials 700*1234; an empty pin dials the
            // gateway alone.
            MakeOutgoingCall(string.IsNullOrEmpty(pin) ? gateway : gateway + "*" + pin, CallDestinationType.Conference);
        }

        /// <summary>
        /// With a call in the current slot, that call is transferred into the private conference
        /// and the members are kept for the call that rejoins it (see CallEnded); without one, the
        /// conference is dialled with the members.
        /// </summary>
        private void StartPrivateConference(List<string> members)
        {
            Biz.Instance.EnsureRunningInUiThread();
            string number = ConferenceTransferNumber;
            if (string.IsNullOrEmpty(number))
                return;

            var callSlot = Biz.Instance.GetCallSlotByNumber(_currentCallSlot);
            var call = GetCurrentCall();
            var lc = GetCurrentLocalConnection();
            // "Talking" covers an engine call that is ESTABLISHED or HOLD (HOLDREQUESTED is not
            // included), or a Connected connection in a slot without an engine call.
            bool talking = (call != null && (call.getState() == VCEManagedCallState.ESTABLISHED || call.getState() == VCEManagedCallState.HOLD))
                || (call == null && lc != null && lc.State == LocalConnectionState.Connected);
            // A call that is already a conference call is not transferred again; the next branch
            // adds the members to it instead.
            if (talking && callSlot != null && !IsConferenceCall())
            {
                callSlot.conferenceParticipants.Clear();
                callSlot.conferenceParticipants.AddRange(members);
                // The transfer destination is recorded together with the participants before the
                // transfer starts.
                callSlot.lastTransferDestination = number;
                if (call != null)
                    call.transferMute(number);
                else if (IsPhoneModelSupportsCTI)
                    RunOnPhysicalDevice(device => device.BlindTransfer(number));
                else
                    TransferLocalConnection(lc, number);
                return;
            }

            if (IsConferenceCall())
            {
                ConferenceAPI.AddConferenceParticipants(members);
                return;
            }

            // Without a call to move, the conference number is dialled with the members, which
            // also stores them on the slot in MakeOutgoingCall.
            MakeOutgoingCall(number, CallDestinationType.Conference, members);
        }

        /// <summary>
        /// Brings the user's own call of that connection into a private conference.
        /// </summary>
        public void StartPrivateConferenceByLocalConnection(LocalConnection connection)
        {
            // A connection without an Id cannot be looked up, so it is ignored.
            if (connection == null || !connection.Id.HasValue)
                return;

            var myConnection = DialPadOperationsVM.Instance.MyConnections.GetLocalConnectionById(connection.Id.Value);
            int slot = myConnection != null ? Biz.Instance.GetSlot(myConnection) : Biz.INVALID_INDEX;
            // The switch does not hold the current slot's call. When the connection has no slot,
            // the conference starts from whatever slot is current.
            if (slot != Biz.INVALID_INDEX && slot != _currentCallSlot)
                HandleCallSlotChanged(slot, false);

            StartPrivateConference(new List<string>());
        }

        private void ShowTextInDialerBox(string number)
        {
            // Null becomes empty before the text is shown, and focus moves to the box so typing
            // can continue.
            txtDialledNumberBox.Text = number ?? string.Empty;
            txtDialledNumberBox.SetFocusOnInput();
        }

        /// <summary>
        /// The paste-number hotkey: the clipboard's text goes into the number box and the window
        /// comes to the front.
        /// </summary>
        private void HotkeyClipboard()
        {
            // The clipboard is read and the checks are made inside the dispatcher callback.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                var text = Clipboard.GetText();
                // Whitespace-only clipboard text is ignored, as is a number box that cannot take
                // input right now.
                if (string.IsNullOrWhiteSpace(text) || !CanPasteNumberToDialPad)
                    return;
                ShowTextInDialerBox(text.Trim());
                App.ActivateMainWindow();
            }));
        }

        #endregion

        #region call operations

        /// <summary>
        /// Answers the call ringing in slot (making it the current slot, which holds the call left
        /// behind).
        /// </summary>
        public void IncomingCallAnswer(int slot, bool enableVideo = false)
        {
            Biz.Instance.EnsureRunningInUiThread();
            if (slot == Biz.INVALID_INDEX)
                return;

            var call = Biz.Instance.GetCallInSlot(slot);
            var lc = Biz.Instance.GetLocalConnectionInSlot(slot);
            // A slot holding nothing returns before ringing stops or the entry is removed.
            if (call == null && lc == null)
                return;

            // The ringing, the list entry and this slot's toast are cleared before the answer is
            // sent, whether or not the answer then succeeds.
            StopRinging();
            RemoveIncomingCallEntry(slot);
            CloseToast(slot);

            // Switching to the answered slot holds an established call in the slot left behind.
            if (slot != _currentCallSlot)
                HandleCallSlotChanged(slot);
            UpdateIncomingCallPanel();

            if (call != null)
            {
                // enableVideo is passed for both video arguments of AnswerCall.
                Biz.Instance.AnswerCall(call, enableVideo, enableVideo);
            }
            else if (IsPhoneModelSupportsCTI)
            {
                // The desk phone answers asynchronously; its result is not checked.
                RunOnPhysicalDevice(device => device.Answer());
            }
            else
            {
                // Without desk-phone control the server picks the call up on the user's device.
                RequestToServer(new RequestPickupCall { LocalConnectionId = lc.ID }, "Answer");
            }
        }

        public void IncomingCallDecline(int slot)
        {
            Biz.Instance.EnsureRunningInUiThread();
            if (slot == Biz.INVALID_INDEX)
                return;

            // The UI is cleared before the drop, regardless of how the drop goes.
            StopRinging();
            RemoveIncomingCallEntry(slot);
            CloseToast(slot);
            if (!DialPadOperationsVM.Instance.RingingCalls.Any())
                ToggleIncomingCall(false);

            var call = Biz.Instance.GetCallInSlot(slot);
            var lc = Biz.Instance.GetLocalConnectionInSlot(slot);
            if (call != null)
            {
                Biz.Instance.DropCall(call);
            }
            else if (lc != null)
            {
                // The desk phone's reject is used only for the current slot. A connection ringing
                // in another slot is dropped through the server with a busy reject action.
                if (IsPhoneModelSupportsCTI && slot == _currentCallSlot)
                    RunOnPhysicalDevice(device => device.Reject());
                else
                    RequestToServer(new RequestDropCall { IsLocal = true, LocalConnectionId = lc.ID, ActionIfRinging = RejectAction.RA_Busy }, "Decline");
            }
        }

        /// <summary>
        /// Sends the call ringing in slot to the user's voice mail.
        /// </summary>
        public void IncomingCallDivert(int slot)
        {
            Biz.Instance.EnsureRunningInUiThread();
            if (slot == Biz.INVALID_INDEX)
                return;

            var call = Biz.Instance.GetCallInSlot(slot);
            var lc = Biz.Instance.GetLocalConnectionInSlot(slot);
            bool diverted;
            if (call != null)
            {
                // Engine calls are diverted through Biz, which returns whether it worked.
                diverted = Biz.Instance.DivertCallToVoiceMail(slot);
            }
            else if (lc != null && lc.State == LocalConnectionState.Ringing)
            {
                // The destination is the user's own extension with the voice-mail flag set; it is
                // null when there is no profile.
                var extension = DialPadOperationsVM.Instance.CurrentUserProfileInfo != null ? DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber : null;
                diverted = RequestToServer(new RequestDivertCall { IsLocal = true, LocalConnectionId = lc.ID, Destination = extension, vmail = true }, "Divert");
            }
            else
            {
                return;
            }

            // Unlike decline, the ringing and the list entry are cleared only after a divert that
            // succeeded.
            if (diverted)
            {
                StopRinging();
                RemoveIncomingCallEntry(slot);
                if (!DialPadOperationsVM.Instance.RingingCalls.Any())
                    ToggleIncomingCall(false);
                CloseToast(slot);
            }
        }

        /// <summary>
        /// Ends the current slot's call or connection.
        /// </summary>
        private void EndCallOrLocalConnection()
        {
            Biz.Instance.EnsureRunningInUiThread();
            var call = GetCurrentCall();
            // An engine call takes priority over a connection in the same slot.
            if (call != null)
            {
                Biz.Instance.DropCall(call);
                StopDialTone();
                return;
            }

            var lc = GetCurrentLocalConnection();
            if (lc != null)
            {
                DropLocalConnection(lc);
                return;
            }

            // An empty slot just returns to the idle keypad.
            ToggleDialerCallOptions(false);
            SetDialerState(DialerState.NO_CALL_NO_NUMBER);
        }

        /// <summary>
        /// Drops a connection of the user: in SIP mode the engine call of its slot, otherwise
        /// through the phone server.
        /// </summary>
        private void DropLocalConnection(MyPhoneLocalConnection localConnection)
        {
            if (localConnection == null)
                return;

            // In SIP mode, the engine call in the connection's slot is dropped directly. In CTI
            // mode, or when that slot has no engine call, the phone server is asked instead.
            if (!Biz.Instance.IsProfilesUsingCTI)
            {
                var call = Biz.Instance.GetCallInSlot(Biz.Instance.GetSlot(localConnection));
                if (call != null)
                {
                    Biz.Instance.DropCall(call);
                    return;
                }
            }

            RequestToServer(new RequestDropCall { IsLocal = true, LocalConnectionId = localConnection.ID }, "Drop");
        }

        /// <summary>
        /// Closes the line opened without a call and goes to the next slot with a call.
        /// </summary>
        private void EndLine()
        {
            Biz.Instance.EnsureRunningInUiThread();
            txtDialledNumberBox.Text = string.Empty;
            StopDialTone();
            SetDialerState(DialerState.NO_CALL_NO_NUMBER);

            // Moves only when Biz reports a different slot that actually holds a call. The switch
            // does not hold anything, because the slot being left is empty.
            int next = Biz.Instance.GetNextSlotWithActiveCall(_currentCallSlot);
            if (next != _currentCallSlot && Biz.Instance.HasActiveCallOrLocalConnectionInSlot(next))
                HandleCallSlotChanged(next, false);
        }

        private void HoldCallUsingPhysicalDevice()
        {
            RunOnPhysicalDevice(device => device.Hold());
        }

        /// <summary>
        /// Sends the keys as DTMF tones on the current call: through the engine, or in CTI mode
        /// as key presses on the desk phone.
        /// </summary>
        private void SendDTMF(string keys)
        {
            if (string.IsNullOrEmpty(keys))
                return;

            var call = GetCurrentCall();
            if (call != null)
            {
                var line = Biz.Instance.GetLineInSlot(_currentCallSlot);
                var cfg = line != null ? line.getRegisteredLineConfiguration() : null;
                // The DTMF method comes from the registered line's configuration, with RFC 2833 as
                // the default when there is no line or no configuration.
                int type = cfg != null ? cfg.dtmfType : VCELineCfg.DTMF_RFC2833;
                foreach (char key in keys)
                {
                    // Keys without a code are skipped; for example, "12a#" sends 1, 2 and 11. The
                    // value 160 is the fixed value passed on each sendDTMF call.
                    int code = DtmfCode(key);
                    if (code >= 0)
                        call.sendDTMF(code, 160, type);
                }
            }
            else if (GetCurrentLocalConnection() != null && IsPhoneModelSupportsCTI)
            {
                RunOnPhysicalDevice(device =>
                {
                    // On the desk phone, every character is pressed as given, without the DtmfCode
                    // filtering used for engine calls.
                    foreach (char key in keys)
                        device.PressDialKey(key);
                });
            }
        }

        /// <summary>
        /// Event codes of RFC 2833: the digits, then * as 10 and # as 11; any other key is -1.
        /// </summary>
        internal static int DtmfCode(char key)
        {
            if (key >= '0' && key <= '9')
                return key - '0';
            if (key == '*')
                return 10;
            if (key == '#')
                return 11;
            return -1;
        }

        /// <summary>
        /// Blind transfer of the current call to the number entered after Transfer was pressed.
        /// </summary>
        private void CommitTransfer()
        {
            Biz.Instance.EnsureRunningInUiThread();
            // Only acts after Transfer has been pressed (a state of TRANSFER_PRESSED_NO_NUMBER or
            // TRANSFER_PRESSED_HAVE_NUMBER).
            if (!TransferPressed())
                return;

            string number = (txtDialledNumberBox.GetNumber() ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(number))
                return;

            var callSlot = Biz.Instance.GetCallSlotByNumber(_currentCallSlot);
            var call = GetCurrentCall();
            var lc = GetCurrentLocalConnection();
            if (call != null)
            {
                if (callSlot != null)
                    callSlot.lastTransferDestination = number;
                // For an engine call, a failed transfer shows the 1-based slot number, so slot 0
                // shows as 1, and then returns through CancelTransfer.
                if (!call.transferMute(number))
                {
                    SetBurstStatus(string.Format(GetString("TransferFailedForSlot"), _currentCallSlot + 1), BURST_SHORT);
                    CancelTransfer(_currentCallSlot);
                    return;
                }
            }
            else if (lc != null)
            {
                if (callSlot != null)
                    callSlot.lastTransferDestination = number;
                // The outcome of a connection transfer is not checked here.
                if (IsPhoneModelSupportsCTI)
                    RunOnPhysicalDevice(device => device.BlindTransfer(number));
                else
                    TransferLocalConnection(lc, number);
            }
            else
            {
                // With neither a call nor a connection, the dialer state is left unchanged.
                return;
            }

            _transferHoldSucceeded = false;
            txtDialledNumberBox.Text = string.Empty;
            // The number box is cleared and the state becomes DIALING_TRANSFER, which DialKey and
            // the transfer checks treat as no longer pressed.
            SetDialerState(DialerState.DIALING_TRANSFER);
        }

        /// <summary>
        /// Leaves a transfer: an attended transfer drops the consultation call of slot and goes
        /// back to the call it started from (retrieving it); a blind transfer retrieves the call it
        /// held.
        /// </summary>
        private void CancelTransfer(int slot)
        {
            Biz.Instance.EnsureRunningInUiThread();
            StopRinging();
            _transferHoldSucceeded = false;
            txtDialledNumberBox.Text = string.Empty;

            // A valid original slot means slot is the consultation side of an attended transfer.
            int originalSlot = Biz.Instance.GetAttendedTransferToSlot(slot);
            if (originalSlot != Biz.INVALID_INDEX)
            {
                var consultation = Biz.Instance.GetCallInSlot(slot);
                var consultationConnection = Biz.Instance.GetLocalConnectionInSlot(slot);
                // Biz forgets the transfer pairing before the consultation call or connection is
                // dropped.
                Biz.Instance.CancelAttendedTransfer(slot);
                if (consultation != null)
                    Biz.Instance.DropCall(consultation);
                else if (consultationConnection != null)
                    DropLocalConnection(consultationConnection);

                SetDialerState(DialerState.NO_CALL_NO_NUMBER);
                // Goes back to the original slot without holding anything, then takes its call off
                // hold.
                HandleCallSlotChanged(originalSlot, false);
                RetrieveCurrentCall();
                return;
            }

            var call = Biz.Instance.GetCallInSlot(slot);
            if (slot == _currentCallSlot)
                SetDialerState(DialerState.NO_CALL_NO_NUMBER);
            // Only a call in HOLD is retrieved. A HOLDREQUESTED call is left alone, and so is a
            // transfer in a slot that is not current.
            if (call != null && call.getState() == VCEManagedCallState.HOLD)
                Biz.Instance.RetrieveCall(call);
            // The view is rebuilt only when the cancelled slot is the one on screen.
            if (slot == _currentCallSlot)
                ShowCurrentSlot();
        }

        private void RetrieveCurrentCall()
        {
            var call = GetCurrentCall();
            // Only HOLD is retrieved; a call still in HOLDREQUESTED is not.
            if (call != null && call.getState() == VCEManagedCallState.HOLD)
                Biz.Instance.RetrieveCall(call);
        }

        /// <summary>
        /// A plug-in's blind transfer of one of the user's calls.
        /// </summary>
        private void MyCallTransfer(string number, MyPhoneLocalConnection localConnection)
        {
            if (string.IsNullOrEmpty(number) || localConnection == null)
                return;

            int slot = Biz.Instance.GetSlot(localConnection);
            var call = Biz.Instance.GetCallInSlot(slot);
            // The engine path is used only in SIP mode. In CTI mode every transfer goes through
            // TransferLocalConnection, whatever the desk phone supports.
            if (!Biz.Instance.IsProfilesUsingCTI && call != null)
            {
                var callSlot = Biz.Instance.GetCallSlotByNumber(slot);
                if (callSlot != null)
                    callSlot.lastTransferDestination = number;
                if (!call.transferMute(number))
                    SetBurstStatus(string.Format(GetString("TransferFailedForSlot"), slot + 1), BURST_SHORT);
                return;
            }

            TransferLocalConnection(localConnection, number);
        }

        /// <summary>
        /// Runs the desk-phone command off the UI thread (its HTTP request may take a while).
        /// </summary>
        private static void RunOnPhysicalDevice(Action<MyPhoneCTI.PhoneDevice> command)
        {
            // The device is captured when the command is queued. Without a device the command is
            // silently dropped.
            var device = App.PhysicalPhoneDevice;
            if (device == null)
                return;

            // Each command gets its own BackgroundWorker; the caller gets no result back, and
            // errors are only logged.
            var bgw = new BackgroundWorker();
            bgw.DoWork += (a, b) =>
            {
                try
                {
                    command(device);
                }
                catch (Exception ex)
                {
                    Log.Error("Error occurred when sending a command to the desk phone");
                    Log.Exception(ex);
                }
            };
            bgw.RunWorkerAsync();
        }

        /// <summary>
        /// Sends a call request about the user's connection to the phone server; a refusal is shown
        /// on the status line. False when it was not sent or was refused.
        /// </summary>
        private bool RequestToServer(ProtoBuf.IExtensible request, string operation)
        {
            try
            {
                if (App.Channel == null || !App.Channel.IsAuthenticated)
                {
                    SetBurstStatus(GetString("NotConnectedToServer"), BURST_SHORT);
                    return false;
                }

                var response = App.Channel.Request(request) as ResponseAcknowledge;
                // A null response, or one that is not an acknowledge, counts as success. Only an
                // explicit Success of false is a refusal.
                if (response != null && response.Success == false)
                {
                    Log.Error(operation + " failed: " + response.Message);
                    // When the server gives no message, the operation name is shown instead.
                    SetBurstStatus(response.Message ?? operation, BURST_SHORT);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // An exception returns false without a status-line message; only the log records
                // it.
                Log.Error("Error occurred when sending " + operation + " to the phone server");
                Log.Exception(ex);
                return false;
            }
        }

        #endregion

        #region engine and server events

        /// <summary>
        /// A call came in on slot (an engine call or, in CTI mode, a connection ringing on the
        /// user's phone): it is listed on the incoming-call panel and rings.
        /// </summary>
        private void NewCall(int prevSlot, int slot, IVCECall call, MyPhoneLocalConnection localConnection)
        {
            Biz.Instance.EnsureRunningInUiThread();
            if (slot == Biz.INVALID_INDEX)
                return;

            // The previous slot's button is repainted only when the call landed in the current
            // slot from a different slot.
            if (prevSlot != slot && slot == _currentCallSlot)
                UpdateSlotButton(prevSlot);
            UpdateSlotButton(slot);

            // Only a ringing engine call, or a ringing connection in a slot without an engine
            // call, reaches the panel, the ringer and the toast.
            bool ringing = (call != null && call.getState() == VCEManagedCallState.RINGING)
                || (call == null && localConnection != null && localConnection.State == LocalConnectionState.Ringing);
            if (ringing)
            {
                // The display is "name (number)", or the number alone when there is no name; for
                // example, number 201 with no name shows 201.
                string number = call != null ? call.getCallInfo().otherSIPIDNumber : localConnection.OtherPartyCallerID;
                string name = call != null ? call.getCallInfo().otherSIPIDDisplayName : localConnection.OtherPartyDisplayName;
                // Removing any entry for this slot first keeps a repeated notification from
                // listing the same slot twice.
                RemoveIncomingCallEntry(slot);
                DialPadOperationsVM.Instance.AddRingingCall(slot, string.IsNullOrEmpty(name) ? number : name + " (" + number + ")");
                // The last entry of RingingCalls is the one passed to the toast.
                var ringingCall = DialPadOperationsVM.Instance.RingingCalls.Last();
                UpdateIncomingCallPanel();

                // StartTweeting is used when another slot already holds a call; StartRinging is
                // used otherwise.
                if (IsAnyUILineBusy())
                    StartTweeting();
                else
                    StartRinging();

                ShowToast(ringingCall);
            }

            if (slot == _currentCallSlot)
            {
                UpdateUserInfo(call, localConnection);
                if (ringing)
                    SetDialerState(DialerState.RINGING);
                UpdateCallOptions(call, localConnection);
            }

            CheckPowerControl();

            // Auto answer of the engine's calls (the phone server answers for the desk phone).
            if (ringing && call != null && DialPadOperationsVM.Instance.CurrentUserProfileInfo != null && DialPadOperationsVM.Instance.CurrentUserProfileInfo.AutoAnswer && !IsAnyUILineBusy())
                IncomingCallAnswer(slot);
        }

        private void LineRegistered(int slot)
        {
            Biz.Instance.EnsureRunningInUiThread();
            UpdateSlotButton(slot);
            // The status line describes only the current slot, so registration changes in other
            // slots just repaint their buttons.
            if (slot == _currentCallSlot)
                UpdateLineStatusMessage();
            ToggleDialPadKeyOperations();
        }

        private void LineUnregistered(int slot, int code)
        {
            Biz.Instance.EnsureRunningInUiThread();
            UpdateSlotButton(slot);
            // The unregistration code is not used here; GetLineStatusMessage reads the line's last
            // code itself.
            if (slot == _currentCallSlot)
                UpdateLineStatusMessage();
            ToggleDialPadKeyOperations();
        }

        /// <summary>
        /// The user's connections pushed by the phone server (MyExtensionInfo.Connections) are
        /// mirrored in MyConnections and handed to the plug-ins' CallHandler; in CTI mode their
        /// states drive the dial pad's slots.
        /// </summary>
        public void ProcessNotification(IMyPhoneClientChannel channel, ProtoBuf.IExtensible message)
        {
            var info = message as MyExtensionInfo;
            if (info == null || info.Connections == null)
                return;

            // Iterates a copy of the items. A connection's own action overrides the action of the
            // whole list.
            foreach (var connection in info.Connections.Items.ToList())
            {
                try
                {
                    ProcessLocalConnection(connection, connection.Action ?? info.Connections.Action);
                    // Plug-ins are told about a connection only after it has been processed; if
                    // processing throws, they are skipped for that connection.
                    PluginLoader.callHandler.OnCallStatus(connection);
                }
                catch (Exception ex)
                {
                    // An error in one connection is logged and the loop goes on with the next one.
                    Log.Error("Error occurred when processing connection {0} for dial pad", connection.Id);
                    Log.Exception(ex);
                }
            }
        }

        private void ProcessLocalConnection(LocalConnection connection, ActionType? action)
        {
            if (!connection.Id.HasValue)
                return;

            var connections = DialPadOperationsVM.Instance.MyConnections;
            var myConnection = connections.GetLocalConnectionById(connection.Id.Value);
            // A deletion for an unknown connection is ignored. In CTI mode, a connection that had
            // a slot is first released through Biz so the slot frees up.
            if (action == ActionType.Deleted)
            {
                if (myConnection == null)
                    return;
                if (Biz.Instance.IsProfilesUsingCTI && myConnection.AllotedSlotNumber != Biz.INVALID_INDEX)
                    Biz.Instance.DropOrRemoveLocalConnection(myConnection);
                connections.RemoveLocalConnection(myConnection);
                return;
            }

            // Unknown connections are added to MyConnections and known ones are updated. In SIP
            // mode that mirror is all that happens.
            if (myConnection == null)
                myConnection = connections.AddMyPhoneLocalConnection(connection);
            else
                connections.UpdateLocalConnection(connection);

            if (!Biz.Instance.IsProfilesUsingCTI)
                return;

            switch (myConnection.State)
            {
                case LocalConnectionState.Ringing:
                    // A ringing connection gets a slot from Biz only the first time; later updates
                    // keep the same slot.
                    if (myConnection.AllotedSlotNumber == Biz.INVALID_INDEX)
                        Biz.Instance.NewIncomingLocalConnection(myConnection);
                    Ringing(null, myConnection);
                    break;
                case LocalConnectionState.Dialing:
                    if (myConnection.AllotedSlotNumber == Biz.INVALID_INDEX)
                    {
                        // A new outgoing connection takes the current slot when it holds no
                        // connection, and the first free slot otherwise. With no free slot the
                        // update stops here, so Dialing is never called for it.
                        int slot = GetCurrentLocalConnection() == null ? _currentCallSlot : Biz.Instance.GetFirstFreeCallSlot();
                        if (slot == Biz.INVALID_INDEX)
                            return;
                        Biz.Instance.SetSlotForLocalConnection(myConnection, slot);
                        // Moving to the other slot holds an established call in the current one.
                        if (slot != _currentCallSlot)
                            HandleCallSlotChanged(slot);
                    }
                    Dialing(null, myConnection);
                    // The dialer shows DIALING only when this connection is in the slot on screen.
                    if (IsLocalConnectionCurrent(myConnection))
                    {
                        SetDialerState(DialerState.DIALING);
                        UpdateCallOptions(null, myConnection);
                        ToggleDialerCallOptions(true);
                    }
                    break;
                case LocalConnectionState.Connected:
                    HandleLocalConnectionConnected(connection, myConnection);
                    break;
                case LocalConnectionState.WaitingForNewParty:
                    WaitingForNewParty(myConnection);
                    // Connection states not listed here cause no dial pad change.
                    break;
            }
        }

        #endregion

        #region view

        private bool IsRunningInUIThread()
        {
            return Dispatcher.CheckAccess();
        }

        private void UpdateUserInfo()
        {
            UpdateUserInfo(null);
        }

        /// <summary>
        /// The status line: the current line's registration (or the desk phone in CTI mode),
        /// unless a short message is being shown.
        /// </summary>
        public void UpdateLineStatusMessage()
        {
            // The short message wins; the registration text returns the next time this is called
            // after the message ends.
            if (_showingBurstMessage)
                return;

            StatusControl.LineStatus = GetLineStatusMessage();
        }

        private string GetLineStatusMessage()
        {
            var profile = Biz.Instance.GetActiveProfile();
            if (profile == null)
                return GetString("NoProfileConfigured");

            // In CTI mode, the status names the desk phone's contact instead of the SIP line.
            if (Biz.Instance.IsProfilesUsingCTI)
            {
                var device = App.PhysicalPhoneDevice;
                if (device == null || device.Contact == null)
                    return GetString("NoDeskPhone");
                return string.Format(GetString("DeskPhoneControlled"), device.Contact);
            }

            var line = Biz.Instance.GetLineInSlot(_currentCallSlot);
            if (line == null)
                return GetString("LineNotConfigured");
            if (line.IsRegistered())
                return string.Format(GetString("LineRegistered"), profile.User, _currentCallSlot + 1);
            // A last code of 0 counts as still registering. Any other code is shown as a
            // registration failure.
            if (line.IsRegisteringActive() || line.getLastCode() == 0)
                return GetString("LineRegistering");
            return string.Format(GetString("LineRegistrationFailed"), line.getLastCode());
        }

        private string GetString(string key)
        {
            var value = TryFindResource(key);
            // A missing resource shows its key, so an untranslated string shows its key text.
            return value != null ? value.ToString() : key;
        }

        private void SetIconsAndBrushes()
        {
            _normalColor = (TryFindResource("DialPadButtonBrush") as Brush) ?? _normalColor;
            _blueColor = (TryFindResource("DialPadActiveButtonBrush") as Brush) ?? _blueColor;
            _activeCallColor = (TryFindResource("DialPadCallButtonBrush") as Brush) ?? _activeCallColor;
            _muteOn = TryFindResource("imgMuteOn") as ImageSource;
            _muteOff = TryFindResource("imgMuteOff") as ImageSource;
            _recordingOn = TryFindResource("imgRecordingOn") as ImageSource;
            _recordingOff = TryFindResource("imgRecordingOff") as ImageSource;

            // Every call-option button goes back to the normal brush before the mute and recording
            // styles are applied.
            foreach (var button in new Control[] { btnHold, btnRetrieve, btnMuteOrUnmute, btnRecording, btnSpeaker, btnVideo, btnTransfer, btnAttendantTransfer, btnConference, btnKeypad })
                button.Background = _normalColor;
            ToggleMicrophoneButtonStyle(GetCurrentCall());
            ToggleRecordingButtonStyle();
            SelectUIMode();
        }

        private Button GetSlotButtonBySlot(int slot)
        {
            // Slots 0 to 4 map to btnLine1 to btnLine5; any other index returns null.
            switch (slot)
            {
                case 0: return btnLine1;
                case 1: return btnLine2;
                case 2: return btnLine3;
                case 3: return btnLine4;
                case 4: return btnLine5;
                default: return null;
            }
        }

        private void SetSlotButtonActive(Button slotButton)
        {
            // Passing null to BeginAnimation removes a running opacity animation, such as the
            // blinker's, so the button stops blinking.
            slotButton.BeginAnimation(OpacityProperty, null);
            slotButton.Background = _blueColor;
        }

        private void SetSlotButtonInactive(Button slotButton)
        {
            slotButton.BeginAnimation(OpacityProperty, null);
            slotButton.Background = _normalColor;
        }

        private void SetSlotButtonActiveCall(Button slotButton)
        {
            slotButton.BeginAnimation(OpacityProperty, null);
            slotButton.Background = _activeCallColor;
        }

        private void SetSlotButtonBlinker(Button slotButton)
        {
            slotButton.Background = _activeCallColor;
            // Unlike the other states, this one keeps the animation running.
            AnimateButton(slotButton);
        }

        /// <summary>
        /// Shows the panel of calls ringing in (Hidden, not Collapsed, when there are none).
        /// </summary>
        private void ToggleIncomingCall(bool show)
        {
            // Hidden keeps the panel's space in the layout, so other controls do not shift when
            // calls come and go.
            IncomingCallGrid.Visibility = show ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// The panel shows while the current slot's call rings in, so that Return and Escape (and
        /// the answer hotkey) act on that call; a call waiting in another slot blinks on its slot
        /// button and is answered from there, from the panel's list or from the toast.
        /// </summary>
        private void UpdateIncomingCallPanel()
        {
            // The current slot must be ringing and RingingCalls must be non-empty.
            ToggleIncomingCall(IsRingingIn(_currentCallSlot) && DialPadOperationsVM.Instance.RingingCalls.Any());
        }

        private static bool IsRingingIn(int slot)
        {
            var call = Biz.Instance.GetCallInSlot(slot);
            // When an engine call is present it alone decides the answer, even if it is not
            // ringing; the connection is not checked.
            if (call != null)
                return call.getState() == VCEManagedCallState.RINGING;
            var lc = Biz.Instance.GetLocalConnectionInSlot(slot);
            return lc != null && lc.State == LocalConnectionState.Ringing;
        }

        /// <summary>
        /// Shows the call options (hold, transfer, …) in place of the keypad, or the keypad; the
        /// call timer shows while the current slot has a call.
        /// </summary>
        private void ToggleDialerCallOptionsInUIThread(bool showCallOptions)
        {
            CallOptionsGrid.Visibility = showCallOptions ? Visibility.Visible : Visibility.Collapsed;
            KeypadGrid.Visibility = showCallOptions ? Visibility.Collapsed : Visibility.Visible;
            if (showCallOptions)
                Grid.SetColumnSpan(btnMainCallEnd, 1);
            TogglePhoneOperationsInUIThread(!IsInCall);
        }

        /// <summary>
        /// Enables the call options the current call's state allows and shows hold or resume.
        /// </summary>
        private void UpdateCallOptionsInUIThread(IVCECall call, MyPhoneLocalConnection localConnection)
        {
            bool established;
            bool onHold;
            if (call != null)
            {
                var state = call.getState();
                established = state == VCEManagedCallState.ESTABLISHED;
                // For example, a HOLDREQUESTED call gives onHold true and established false:
                // resume is shown and enabled, transfer and recording are enabled, and conference,
                // mute and video are disabled.
                onHold = state == VCEManagedCallState.HOLD || state == VCEManagedCallState.HOLDREQUESTED;
            }
            else if (localConnection != null)
            {
                established = localConnection.State == LocalConnectionState.Connected;
                // A connection is never seen as on hold here, so resume stays hidden for it.
                onHold = false;
            }
            else
            {
                established = false;
                onHold = false;
            }

            bool talking = established || onHold;
            bool attendedPartner = Biz.Instance.GetAttendedTransferToSlot(_currentCallSlot) != Biz.INVALID_INDEX;
            btnHold.Visibility = onHold ? Visibility.Collapsed : Visibility.Visible;
            btnRetrieve.Visibility = onHold ? Visibility.Visible : Visibility.Collapsed;
            // Hold and mute for a connection need a desk phone that supports CTI. Over the phone
            // server alone, they stay disabled.
            btnHold.IsEnabled = established && (call != null || IsPhoneModelSupportsCTI);
            btnRetrieve.IsEnabled = onHold;
            SetOrResetHoldRetrieveImage();

            btnTransfer.IsEnabled = talking;
            // A slot already paired in an attended transfer cannot start another one.
            btnAttendantTransfer.IsEnabled = talking && !attendedPartner;
            btnConference.IsEnabled = established && !string.IsNullOrEmpty(ConferenceGatewayNumber);
            btnMuteOrUnmute.IsEnabled = established && (call != null || IsPhoneModelSupportsCTI);
            btnRecording.IsEnabled = talking;
            btnVideo.IsEnabled = call != null && established;
            btnKeypad.IsEnabled = call != null || localConnection != null;
            btnCallEnd.IsEnabled = call != null || localConnection != null;

            ToggleMicrophoneButtonStyle(call);
            ToggleVideoButtonStyle();
            // Recording state comes from the engine for calls. For connections it is read through
            // the server channel, and only when a channel exists.
            if (call != null)
                ToggleRecordingButtonStyle();
            else if (localConnection != null && App.Channel != null)
                UpdateRecoringButtion(localConnection);
        }

        /// <summary>
        /// The video button follows the profile's video setting (SIP mode only).
        /// </summary>
        private void ShowCallOperations()
        {
            SelectUIMode();
            // The video button is only ever hidden here, never shown again.
            if (!DialPadOperationsVM.Instance.IsVideoEnabled)
                btnVideo.Visibility = Visibility.Collapsed;
            UpdateCallOptions(GetCurrentCall(), GetCurrentLocalConnection());
        }

        private void ShowToast(RingingCall ringingCall)
        {
            var mainWindow = Application.Current.MainWindow;
            // No toast and no flashing while the main window is active. Otherwise the window
            // flashes and the toast replaces any earlier one.
            if (mainWindow != null && mainWindow.IsActive)
                return;
            if (mainWindow != null)
                WindowInterop.StartFlashing(mainWindow);

            if (toastWindow != null)
                toastWindow.Close();
            toastWindow = new IncomingCallToast(ringingCall, IncomingCallAnswer, IncomingCallDecline);
            toastWindow.Closed += (sender, e) =>
            {
                // Only the toast still held is forgotten, so closing a replaced toast does not
                // clear the newer one.
                if (toastWindow == sender)
                    toastWindow = null;
            };
            toastWindow.Show();
        }

        private void CloseToast(int slot)
        {
            // The toast closes only when it belongs to that slot; a toast for another ringing call
            // stays open.
            if (toastWindow != null && toastWindow.Call.Slot == slot)
            {
                toastWindow.Close();
                toastWindow = null;
            }
        }

        private void HeadsetEndCall(int slot)
        {
            // Only engine calls are ended; a connection in the slot is left untouched.
            var call = Biz.Instance.GetCallInSlot(slot);
            if (call != null)
                Biz.Instance.DropCall(call);
        }

        /// <summary>
        /// The headset's reject button declines the call ringing in the current slot, else the
        /// first one ringing elsewhere.
        /// </summary>
        private void HeadsetReject()
        {
            // The current slot's ringing call comes first; otherwise the first entry of
            // RingingCalls is declined.
            if (IsRingingIn(_currentCallSlot))
            {
                IncomingCallDecline(_currentCallSlot);
                return;
            }
            var ringingCall = DialPadOperationsVM.Instance.RingingCalls.FirstOrDefault();
            if (ringingCall != null)
                IncomingCallDecline(ringingCall.Slot);
        }

        /// <summary>
        /// The headset's flash goes to the next slot with a call (holding the current one).
        /// </summary>
        private void HeadsetFlash()
        {
            // The switch uses the default holdCurrent, so the call being left is held.
            int next = Biz.Instance.GetNextSlotWithActiveCall(_currentCallSlot);
            if (next != _currentCallSlot && Biz.Instance.HasActiveCallOrLocalConnectionInSlot(next))
                HandleCallSlotChanged(next);
        }

        #endregion

        #region buttons without their own part

        private void btnOutgoingCall_Click(object sender, RoutedEventArgs e)
        {
            MakeOutgoingCall(txtDialledNumberBox.GetNumber());
        }

        private void btnRedial_Click(object sender, RoutedEventArgs e)
        {
            // Redial does nothing until a number has been dialled once.
            if (!string.IsNullOrEmpty(_lastDestination))
                MakeOutgoingCall(_lastDestination);
        }

        private void btnBackSpace_Click(object sender, RoutedEventArgs e)
        {
            txtDialledNumberBox.Backspace();
        }

        private void btnCallEnd_Click(object sender, RoutedEventArgs e)
        {
            EndCallOrLocalConnection();
        }

        private void btnDigit_Click(object sender, RoutedEventArgs e)
        {
            // The key text comes from the button's Tag.
            DialKey((string)((FrameworkElement)sender).Tag);
        }

        /// <summary>
        /// A keypad key: into the number box, and as a DTMF tone during a call.
        /// </summary>
        private void DialKey(string key)
        {
            CopyTextToDialerBox(key);
            // Tones go out only during a call and not while a transfer number is being typed, so
            // the transfer target is not sent as DTMF.
            if (IsInCall && !TransferPressed() && !AttendantTransferPressed())
                SendDTMF(key);
            // The local key sound plays only in SIP mode.
            if (!Biz.Instance.IsProfilesUsingCTI)
                StartNumberDialSound();
        }

        private void btnLine_Click(object sender, RoutedEventArgs e)
        {
            // The Tag is parsed as the slot index; a Tag that is not numeric throws here.
            int slot = int.Parse((string)((FrameworkElement)sender).Tag);
            if (slot != _currentCallSlot)
                HandleCallSlotChanged(slot);
        }

        private void btnIncomingAnswer_Click(object sender, RoutedEventArgs e)
        {
            var ringingCall = ((FrameworkElement)sender).DataContext as RingingCall;
            // A button in a list row carries its RingingCall; the panel's own button has none and
            // acts on the current slot.
            IncomingCallAnswer(ringingCall != null ? ringingCall.Slot : _currentCallSlot);
        }

        private void btnIncomingDecline_Click(object sender, RoutedEventArgs e)
        {
            var ringingCall = ((FrameworkElement)sender).DataContext as RingingCall;
            IncomingCallDecline(ringingCall != null ? ringingCall.Slot : _currentCallSlot);
        }

        private void btnIncomingDivert_Click(object sender, RoutedEventArgs e)
        {
            var ringingCall = ((FrameworkElement)sender).DataContext as RingingCall;
            IncomingCallDivert(ringingCall != null ? ringingCall.Slot : _currentCallSlot);
        }

        #endregion
    }
}
