/*
 * Drives the dial pad's screen. It keeps a dialer state and a current call slot, and from them
 * decides which buttons show, how the slot buttons look, what the contact line says and which
 * sounds play. Typing feeds NumberChanged, which moves the dialer between its no-number and
 * have-number states. SetDialerState then resets the buttons and applies the layout for the new
 * state, and also updates MyFrontendState and the global transfer flag. Helpers that may be called
 * off the UI thread run directly when already on it, and otherwise queue themselves on the
 * control's Dispatcher. Call details come from Biz.Instance and, for names, from the phone book
 * service.
 */
using _soldeLin.AppWindows;
using System;
using System.Windows.Controls;
using System.Windows.Interop;
using _soldeLin.ViewModel;
using _soldeLin.Helpers;
using MyPhoneLocalConnection = _soldeLin.Model.MyPhoneLocalConnection;
using _soldeLin.Views.Contacts;
using VCEWindows8Agent;
using System.Windows;
using System.Windows.Media;
using _soldeLin.Services;
using System.Threading.Tasks;
using _soldeLin.Interfaces;
using MyPhone.Notifications;
using System.Windows.Data;
using _soldeLin.Converters;
using System.Collections.Generic;
using System.Windows.Threading;

namespace _soldeLin.Views
{
    public partial class DialPadView : UserControl, IDataChanged, IDeprecatedFrontend
    {
        #region Build Call

        /// <summary>
        /// Whitespace-only input counts as empty; the text is trimmed before the check, so it must
        /// not be null. For example, "  " while in NO_CALL_HAVE_NUMBER clears the box and moves to
        /// NO_CALL_NO_NUMBER, where redial shows again. States not listed in either switch, such as
        /// an established call, keep their state.
        /// </summary>
        private void NumberChanged(string text)
        {
            Biz.Instance.EnsureRunningInUiThread();
            if (string.IsNullOrEmpty(text.Trim()))
            {
                txtDialledNumberBox.Text = string.Empty;
                switch (_dialerState)
                {
                    case DialerState.NO_CALL_HAVE_NUMBER:
                        SetDialerState(DialerState.NO_CALL_NO_NUMBER);
                        break;
                    case DialerState.TRANSFER_PRESSED_HAVE_NUMBER:
                        SetDialerState(DialerState.TRANSFER_PRESSED_NO_NUMBER);
                        break;
                    case DialerState.ATTENDANT_TRANSFER_PRESSED_HAVE_NUMBER:
                        SetDialerState(DialerState.ATTENDANT_TRANSFER_PRESSED_NO_NUMBER);
                        break;
                }
                ClearFocus();
            }
            else
            {
                switch (_dialerState)
                {
                    case DialerState.NO_CALL_NO_NUMBER:
                        // The first free slot is set before the state change, because the
                        // NO_CALL_HAVE_NUMBER layout in SetDialerState refreshes the slot button
                        // for the current slot.
                        SetCurrentSlot(Biz.Instance.GetFirstFreeCallSlot());
                        SetDialerState(DialerState.NO_CALL_HAVE_NUMBER);
                        break;
                    case DialerState.NO_CALL_LINE_OPEN:
                        SetDialerState(DialerState.NO_CALL_HAVE_NUMBER);
                        break;
                    case DialerState.TRANSFER_PRESSED_NO_NUMBER:
                        SetDialerState(DialerState.TRANSFER_PRESSED_HAVE_NUMBER);
                        break;
                    case DialerState.ATTENDANT_TRANSFER_PRESSED_NO_NUMBER:
                        SetDialerState(DialerState.ATTENDANT_TRANSFER_PRESSED_HAVE_NUMBER);
                        break;
                }

                var currentProfile = Biz.Instance.GetActiveProfile();

                // The rewrite applies only when profiles use CTI and an active profile exists. It
                // reads the box's text rather than the parameter, so "%2B4412" in the box becomes
                // "+4412"; both letter cases are handled.
                if (Biz.Instance.IsProfilesUsingCTI && currentProfile != null)
                {
                    txtDialledNumberBox.Text = txtDialledNumberBox.Text.Replace("%2b", "+");
                    txtDialledNumberBox.Text = txtDialledNumberBox.Text.Replace("%2B", "+");
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns true only when the call sits in the current call slot; a null call is never
        /// current.
        /// </summary>
        private bool IsCallCurrent(VCEWindows8Agent.IVCECall call)
        {
            if (call == null)
            {
                return false;
            }

            return (call.getCallSlot() == _currentCallSlot);
        }

        /// <summary>
        /// Local-connection counterpart of IsCallCurrent, matched on the slot the connection was
        /// given.
        /// </summary>
        private bool IsLocalConnectionCurrent(MyPhoneLocalConnection localConnection)
        {
            if (localConnection == null)
            {
                return false;
            }

            return (localConnection.AllotedSlotNumber == _currentCallSlot);
        }

        public void UpdateCallOptions(IVCECall call, MyPhoneLocalConnection localConnection = null)
        {
            Biz.Instance.EnsureRunningInUiThread();

            // On the UI thread the update runs at once. Otherwise it is queued at Normal priority
            // and this method returns before the update happens.
            if (this.IsRunningInUIThread())
            {
                UpdateCallOptionsInUIThread(call, localConnection);
                return;
            }

            // The argument array must match the order of the Action's parameters: call first, then
            // local connection.
            this.Dispatcher.BeginInvoke(new Action<IVCECall, MyPhoneLocalConnection>(UpdateCallOptionsInUIThread), DispatcherPriority.Normal, new object[] { call, localConnection });
        }

        #region User Info

        /// <summary>
        /// Uses the same marshaling pattern as UpdateCallOptions, but without the Biz UI-thread
        /// check. The refresh itself is async, so its text may appear after this returns.
        /// </summary>
        private void UpdateUserInfo(VCEWindows8Agent.IVCECall call, MyPhoneLocalConnection localConnection = null)
        {
            if (IsRunningInUIThread())
            {
                UpdateUserInfoInUIThread(call, localConnection);
                return;
            }

            this.Dispatcher.BeginInvoke(new Action<VCEWindows8Agent.IVCECall, MyPhoneLocalConnection>(UpdateUserInfoInUIThread), DispatcherPriority.Normal, new object[] { call, localConnection });
        }

        #endregion

        #region Dialer States

        /// <summary>
        /// Sets the dialer state and rebuilds the visible controls for it. All transient buttons
        /// are first collapsed, and the switch then shows only the ones the new state needs, so no
        /// button is left over from the previous state. Pass preventMyFrontendStateChange to update
        /// the screen without touching MyFrontendState.
        /// </summary>
        private void SetDialerState(DialerState state, bool preventMyFrontendStateChange = false)
        {
            Biz.Instance.EnsureRunningInUiThread();
            // Assigned before the helpers below run, so they and the switch read the new state.
            _dialerState = state;

            UpdateLineStatusMessage();
            ToggleStartChatButtonStyle();

            btnCancelTransfer.Visibility = Visibility.Collapsed;
            btnEndLine.Visibility = Visibility.Collapsed;
            btnCancelCallOperation.Visibility = Visibility.Collapsed;
            btnOutgoingCall.Visibility = Visibility.Collapsed;
            btnTransferCommit.Visibility = Visibility.Collapsed;

            // The main end button and the go-back button are left untouched only while dialing or
            // established. Every other state hides them, although DIALING_TRANSFER shows the end
            // button again below.
            if (state != DialerState.ESTABLISHED && state != DialerState.DIALING)
            {
                btnMainCallEnd.Visibility = Visibility.Collapsed;
                btnGoBack.Visibility = Visibility.Collapsed;
            }

            // During an active or dialing call the number box is emptied and locked, so typing
            // cannot start a second dial.
            if (state == DialerState.ESTABLISHED || state == DialerState.DIALING)
            {
                txtDialledNumberBox.Text = "";
                txtDialledNumberBox.IsEnabled = false;
            }
            else
            {
                txtDialledNumberBox.IsEnabled = true;
            }

            btnBackSpace.Visibility = Visibility.Collapsed;
            btnRedial.Visibility = Visibility.Collapsed;

            // States without a case, such as ESTABLISHED and DIALING, end up with every transient
            // button collapsed.
            switch (_dialerState)
            {
                case DialerState.NO_CALL_NO_NUMBER:
                    txtDialledNumberBox.Text = "";
                    UpdateSlotButton(_currentCallSlot);
                    btnRedial.Visibility = Visibility.Visible;
                    break;

                case DialerState.NO_CALL_LINE_OPEN:
                    btnEndLine.Visibility = Visibility.Visible;
                    break;

                case DialerState.NO_CALL_HAVE_NUMBER:
                    UpdateSlotButton(_currentCallSlot);
                    btnCancelCallOperation.Visibility = Visibility.Visible;
                    btnCancelCallOperation.IsEnabled = true;
                    btnOutgoingCall.Visibility = Visibility.Visible;
                    btnBackSpace.Visibility = Visibility.Visible;
                    break;

                case DialerState.TRANSFER_PRESSED_NO_NUMBER:
                case DialerState.ATTENDANT_TRANSFER_PRESSED_NO_NUMBER:
                    txtDialledNumberBox.Text = string.Empty;
                    btnCancelTransfer.Visibility = Visibility.Visible;
                    break;

                case DialerState.TRANSFER_PRESSED_HAVE_NUMBER:
                    btnCancelCallOperation.Visibility = Visibility.Visible;
                    btnCancelCallOperation.IsEnabled = true;
                    btnTransferCommit.Visibility = Visibility.Visible;
                    // Reads _transferHoldSucceeded only now; if that flag changes later, the
                    // button stays as it is until SetDialerState runs again.
                    btnTransferCommit.IsEnabled = _transferHoldSucceeded;
                    btnBackSpace.Visibility = Visibility.Visible;

                    break;

                case DialerState.ATTENDANT_TRANSFER_PRESSED_HAVE_NUMBER:
                    btnCancelCallOperation.Visibility = Visibility.Visible;
                    btnCancelCallOperation.IsEnabled = true;
                    btnOutgoingCall.Visibility = Visibility.Visible;
                    btnBackSpace.Visibility = Visibility.Visible;
                    break;

                case DialerState.DIALING_TRANSFER:
                    btnMainCallEnd.Visibility = Visibility.Visible;
                    // The end button is stretched across three grid columns while a transfer is
                    // dialing.
                    Grid.SetColumnSpan(btnMainCallEnd, 3);
                    break;
            }

            // Set this.MyFrontendState
            if (!preventMyFrontendStateChange)
            {
                // Any mapped state other than InCall is applied at once. InCall is applied only
                // when no UI line is busy; otherwise the previous MyFrontendState is kept.
                MyFrontendState newMyFrontendState = DialerStateToMyFronEndState(_dialerState);
                if (newMyFrontendState != MyFrontendState.InCall)
                    MyFrontendState = newMyFrontendState;
                else
                {
                    if (newMyFrontendState == MyFrontendState.InCall && !IsAnyUILineBusy())
                        MyFrontendState = newMyFrontendState;
                }
            }

            // Recomputed on every call, even when the frontend state update was skipped, so the
            // global flag always follows the dialer state.
            Biz.Instance.IsInTransfer = (TransferPressed() || AttendantTransferPressed());
        }

        # endregion

        #region Phone Operations

        /// <summary>
        /// Runs the toggle directly on the UI thread and otherwise queues it on the Dispatcher at
        /// Normal priority.
        /// </summary>
        private void ToggleDialerCallOptions(bool showCallOptions)
        {
            if (this.IsRunningInUIThread())
            {
                ToggleDialerCallOptionsInUIThread(showCallOptions);
                return;
            }

            this.Dispatcher.BeginInvoke(new Action<bool>(ToggleDialerCallOptionsInUIThread), DispatcherPriority.Normal, new object[] { showCallOptions });
        }

        /// <summary>
        /// Runs the toggle directly on the UI thread and otherwise queues it on the Dispatcher at
        /// Normal priority.
        /// </summary>
        private void TogglePhoneOperations(bool showPhoneOperation)
        {
            if (this.IsRunningInUIThread())
            {
                TogglePhoneOperationsInUIThread(showPhoneOperation);
                return;
            }

            this.Dispatcher.BeginInvoke(new Action<bool>(TogglePhoneOperationsInUIThread), DispatcherPriority.Normal, new object[] { showPhoneOperation });
        }

        /// <summary>
        /// Showing phone operations hides the call timer and drops its binding, unless a transfer
        /// or attendant transfer is pressed; in that case the timer is left as it is. Hiding them
        /// shows the timer bound to the current slot's running call time.
        /// </summary>
        private void TogglePhoneOperationsInUIThread(bool showPhoneOperation)
        {
            if (showPhoneOperation)
            {
                if (!this.TransferPressed() && !this.AttendantTransferPressed())
                {
                    txtCallTimer.Visibility = Visibility.Hidden;
                    BindingOperations.ClearBinding(this.txtCallTimer, TextBlock.TextProperty);
                }
            }
            else
            {
                txtCallTimer.Visibility = Visibility.Visible;
                CallSlot callSlot = Biz.Instance.GetCallSlotByNumber(_currentCallSlot);
                // A new binding is built on each call, replacing any earlier one, so the timer
                // follows whichever slot is current at that moment. TimeSpanConverter turns the
                // TimeSpan into text.
                Binding timeSpanToStringBinding = new Binding("CallTimeSpan");
                timeSpanToStringBinding.Source = callSlot;
                timeSpanToStringBinding.Converter = new TimeSpanConverter();
                BindingOperations.SetBinding(this.txtCallTimer, TextBlock.TextProperty, timeSpanToStringBinding);
            }
        }
        #endregion

        #region Sound

        /// <summary>
        /// A configuration change only triggers a full UI refresh.
        /// </summary>
        private void ConfigurationChanged()
        {
            UpdateUI();
        }

        #endregion

        #region PngImages

        /// <summary>
        /// Refreshes the status message, the contact line for the current call or local connection,
        /// and the dial pad keys. Because this runs on the UI thread, UpdateUserInfo runs at once
        /// rather than being queued.
        /// </summary>
        private void UpdateUI()
        {
            Biz.Instance.EnsureRunningInUiThread();

            UpdateLineStatusMessage();
            UpdateUserInfo(GetCurrentCall(), GetCurrentLocalConnection());
            ToggleDialPadKeyOperations();
        }

        #endregion

        #region Buttons

        #region GenericButtonsStyleCode
        /// <summary>
        /// Each sound wrapper in this group plays its sound at once on the UI thread, and otherwise
        /// queues it with BeginInvoke at its default Normal priority.
        /// </summary>
        private void StartNumberDialSound()
        {
            if (IsRunningInUIThread())
            {
                StartNumberDialSoundInUIThread();
                return;
            }
            Dispatcher.BeginInvoke(new Action(StartNumberDialSoundInUIThread));
        }

        /// <summary>
        /// The ring sound plays only when the headset has no ringer of its own.
        /// </summary>
        private void StartRinging()
        {
            if (IsRunningInUIThread())
            {
                StartRingInUIThread();
                return;
            }
            Dispatcher.BeginInvoke(new Action(StartRingInUIThread));
        }

        /// <summary>
        /// Stopping also ends the main window's flashing, in addition to the sound.
        /// </summary>
        private void StopRinging()
        {
            if (IsRunningInUIThread())
            {
                StopRingingInUIThread();
                return;
            }
            Dispatcher.BeginInvoke(new Action(StopRingingInUIThread));
        }

        /// <summary>
        /// Like ringing, the tweet sound is skipped when the headset has its own ringer.
        /// </summary>
        private void StartTweeting()
        {
            if (IsRunningInUIThread())
            {
                StartTweetingInUIThread();
                return;
            }
            Dispatcher.BeginInvoke(new Action(StartTweetingInUIThread));
        }

        private void StartDialTone()
        {
            if (IsRunningInUIThread())
            {
                StartDialToneInUIThread();
                return;
            }
            Dispatcher.BeginInvoke(new Action(StartDialToneInUIThread));
        }

        private void StopDialTone()
        {
            if (IsRunningInUIThread())
            {
                StopDialToneInUIThread();
                return;
            }

            Dispatcher.BeginInvoke(new Action(StopDialToneInUIThread));
        }

        #endregion

        /// <summary>
        /// Sets the look of one slot button. The current slot is inactive only in NO_CALL_NO_NUMBER
        /// and active otherwise. Any other slot is inactive if it was dropped. If the slot holds
        /// neither a call nor a local connection, it is active only during an attendant transfer.
        /// Otherwise a call shows inactive when ended, blinking while dialing and active otherwise.
        /// A local connection shows inactive when its state is unknown, blinking while ringing and
        /// active otherwise. A slot with no button is ignored.
        /// </summary>
        private void UpdateSlotButton(int slot)
        {
            Button slotButton = GetSlotButtonBySlot(slot);

            if (slotButton == null)
            {
                return;
            }

            if (slot == _currentCallSlot) // the current call slot is the one involved with the non existing call
            {
                if (_dialerState == DialerState.NO_CALL_NO_NUMBER)
                {
                    SetSlotButtonInactive(slotButton);
                }
                else
                {
                    SetSlotButtonActive(slotButton);
                }
            }
            else   // not the current call slot
            {
                // The invalid-index test comes first, so GetCallSlotByNumber is never asked for
                // the invalid slot.
                if (slot != Biz.INVALID_INDEX && Biz.Instance.GetCallSlotByNumber(slot).wasDropped)
                {
                    SetSlotButtonInactive(slotButton);
                    return;
                }

                // try to find a call
                IVCECall call = Biz.Instance.GetCallInSlot(slot);
                // When a slot has both a call and a local connection, the call decides the look.
                MyPhoneLocalConnection localConnection = Biz.Instance.GetLocalConnectionInSlot(slot);

                if (call == null && localConnection == null)
                {
                    if (AttendantTransferPressed())
                    {
                        SetSlotButtonActive(slotButton);
                    }
                    else
                    {
                        // we have the call here with state still not initialized as sometimes the state comes late
                        SetSlotButtonInactive(slotButton);
                    }
                    return;
                }

                if (call != null)
                {
                    VCEWindows8Agent.VCEManagedCallState state = call.getState();

                    // Ended states are checked before the switch, so an ended call never blinks.
                    if (Biz.IsEndedState(state))
                    {
                        SetSlotButtonInactive(slotButton);
                    }
                    else
                    {
                        switch (state)
                        {
                            case VCEManagedCallState.DIALING:
                                SetSlotButtonBlinker(slotButton);
                                break;
                            default:
                                SetSlotButtonActiveCall(slotButton);
                                break;
                        }
                    }
                }
                else
                {
                    var state = localConnection.State;

                    switch (state)
                    {
                        case LocalConnectionState.UnknownState:
                            SetSlotButtonInactive(slotButton);
                            break;

                        case LocalConnectionState.Ringing:
                            SetSlotButtonBlinker(slotButton);
                            break;

                        default:
                            SetSlotButtonActiveCall(slotButton);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fades the button's opacity from 0 to 1 over 2 seconds and back again, making a 4-second
        /// cycle that repeats without end. BeginAnimation replaces any animation already running on
        /// Opacity.
        /// </summary>
        private void AnimateButton(Button button)
        {
            System.Windows.Media.Animation.DoubleAnimation animationIn = new System.Windows.Media.Animation.DoubleAnimation();

            animationIn.From = 0.0;
            animationIn.To = 1;
            animationIn.AutoReverse = true;
            animationIn.RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever;
            animationIn.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(2));

            button.BeginAnimation(Button.OpacityProperty, animationIn);
        }

        #endregion


        /// <summary>
        /// Requires an active profile and both string resources, because the resource lookups are
        /// turned straight into text. Any visible earlier window is closed first, so this field
        /// tracks at most one such window. When the dialog closes, a chosen registration is passed
        /// to the CTI command; if none was chosen, nothing happens.
        /// </summary>
        public void ShowMultipleIPPhoneRegistrationValidationMessage(List<DeviceRegistration> ctiRegistrations)
        {
            var profileInfo = Biz.Instance.GetActiveProfile();
            string message =  string.Format(this.TryFindResource("MultipleIPPhonesMessage").ToString(), profileInfo.User);

            if (multipleCTIIPPhoneWindow != null && multipleCTIIPPhoneWindow.IsVisible)
            {
                multipleCTIIPPhoneWindow.Close();
            }
            multipleCTIIPPhoneWindow = new MessageWindow(this.TryFindResource("MainTitle").ToString(), message, System.Windows.Application.Current.MainWindow)
            {
                Registrations = ctiRegistrations
            };

            // The callback reads the field when it runs, not the window created here.
            multipleCTIIPPhoneWindow.ShowFakeDialog(() =>
            {
                if (multipleCTIIPPhoneWindow.SelectedRegistration != null)
                {
                    App.CTICommand.OnRegistrationUpdate(multipleCTIIPPhoneWindow.SelectedRegistration);
                }
            });
        }

        /// <summary>
        /// Matches the conference gateway number exactly or followed by "*". With gateway "700",
        /// both "700" and "700*12" match but "7001" does not. An empty number or an empty gateway
        /// never matches.
        /// </summary>
        private bool IsConferenceCall(string number)
        {
            return !String.IsNullOrEmpty(number) && !String.IsNullOrEmpty(ConferenceGatewayNumber) &&
                (number == ConferenceGatewayNumber || number.StartsWith(ConferenceGatewayNumber + "*"));
        }

        /// <summary>
        /// The current call's remote number is used first, then the local connection's caller ID.
        /// With neither, the number is empty and the result is false.
        /// </summary>
        private bool IsConferenceCall()
        {
            var number = String.Empty;

            var currentCall = GetCurrentCall();
            if (currentCall != null)
            {
                number = currentCall.getCallInfo().otherSIPIDNumber;
            }
            else
            {
                var localConnection = GetCurrentLocalConnection();
                if (localConnection != null)
                {
                    number = localConnection.OtherPartyCallerID;
                }
            }

            return IsConferenceCall(number);
        }

        /// <summary>
        /// Clicking the logo only clears keyboard focus.
        /// </summary>
        private void ProcessLogoClick()
        {
            ClearFocus();
        }

        #region Sound In Ui Thread

        private void StartNumberDialSoundInUIThread()
        {
            SoundManager.Instance.StartNumberDial();
        }

        /// <summary>
        /// Relies on the headset ringer instead when the headset has one.
        /// </summary>
        private void StartRingInUIThread()
        {
            if (!this.headset.IsRingerSupported)
            {
                SoundManager.Instance.StartRinging();
            }
        }

        /// <summary>
        /// The main window may be null, for example during startup or shutdown, so flashing is
        /// stopped only when it exists. The ring sound is stopped in either case.
        /// </summary>
        private void StopRingingInUIThread()
        {
            if (System.Windows.Application.Current.MainWindow != null)
            {
                _soldeLin.Helpers.WindowInterop.StopFlashing(System.Windows.Application.Current.MainWindow);
            }
            SoundManager.Instance.StopRinging();
        }

        private void StartTweetingInUIThread()
        {
            if (!this.headset.IsRingerSupported)
            {
                SoundManager.Instance.StartTweeting();
            }
        }

        private void StartDialToneInUIThread()
        {
            SoundManager.Instance.StartDialTone();
        }

        private void StopDialToneInUIThread()
        {
            SoundManager.Instance.StopDialTone();
        }

        #endregion

        /// <summary>
        /// Returns the phone book's best match for the number, which may be null.
        /// </summary>
        private async Task<PhoneBookContact> GetPhoneBookContactMatch(string number)
        {
            var contactsSearchService = App.GetServices().GetPhoneBookService();
             PhoneBookContact pbContact = await contactsSearchService.FetchBestContactByNumber(number);
             return pbContact;
        }

        /// <summary>
        /// A missing, ended or cancelled call falls back to the local connection; with neither, the
        /// contact line is cleared and hidden. For a call, the name starts as the SIP display name,
        /// or a phone book name when that is empty. The second line then does a fresh lookup with
        /// that name as the default, so a phone book match wins. For example, number "201" with SIP
        /// name " Sales " and no match shows "201" then "Sales". Conference calls show a title
        /// instead. The awaits resume on the UI thread, so setting txtContact afterwards is
        /// allowed.
        /// </summary>
        private async void UpdateUserInfoInUIThread(IVCECall call, MyPhoneLocalConnection localConnection)
        {
            if (call == null || Biz.IsEndedState(call.getState()) || call.IsCancelled())
            {
                if (localConnection == null)
                {
                    txtContact.Text = string.Empty;
                    txtContact.Visibility = Visibility.Collapsed;
                    return;
                }
                // Dropped so the local-connection branch below is taken.
                call = null;
            }

            txtContact.Visibility = Visibility.Visible;
            string _displayName = string.Empty;

            if (call != null)
            {
                VCECallInfo callInfo = call.getCallInfo();
                if (callInfo != null)
                {
                    if (string.IsNullOrEmpty(callInfo.otherSIPIDDisplayName))
                    {
                        var displayName = await LookupContactName(callInfo.otherSIPIDNumber, string.Empty);
                        _displayName = displayName;
                    }
                    else
                    {
                        _displayName = callInfo.otherSIPIDDisplayName;
                    }
                    _displayName = _displayName.Trim();

                    // Checks the view's current call, not the call passed in.
                    if (IsConferenceCall())
                    {
                        txtContact.Text = DialPadOperationsVM.Instance.ResourceLoader.GetString("ConfPrivateConferenceTitle");
                    }
                    else
                    {
                        txtContact.Text = callInfo.otherSIPIDNumber + Environment.NewLine + await LookupContactName(callInfo.otherSIPIDNumber, _displayName);
                    }
                }
            }
            else // local call
            {
                // Local connections show their own display name and skip the second lookup used
                // for calls.
                if (string.IsNullOrEmpty(localConnection.OtherPartyDisplayName))
                {
                    var displayName = await LookupContactName(localConnection.OtherPartyCallerID, string.Empty);
                    _displayName = displayName;
                }
                else
                {
                    _displayName = localConnection.OtherPartyDisplayName;
                }
                _displayName = _displayName.Trim();

                if (IsConferenceCall())
                {
                    txtContact.Text = DialPadOperationsVM.Instance.ResourceLoader.GetString("ConfPrivateConferenceTitle");
                }
                else
                {
                    txtContact.Text = localConnection.OtherPartyCallerID + Environment.NewLine + _displayName;
                }
            }
        }

        /// <summary>
        /// Returns the matched contact's full name, or defaultName when there is no match.
        /// </summary>
        private async Task<string> LookupContactName(string number, string defaultName)
        {
            PhoneBookContact pbContact = await GetPhoneBookContactMatch(number);
            if (pbContact != null)
                return pbContact.FullName;

            return defaultName;
        }

        /// <summary>
        /// Brushes are compared by reference, so any background other than _normalColor, not only
        /// blue, switches back to normal.
        /// </summary>
        private void ToggleSpeakerButtonStyle()
        {
            if (btnSpeaker.Background == _normalColor)
            {
                btnSpeaker.Background = _blueColor;
            }
            else
            {
                btnSpeaker.Background = _normalColor;
            }
        }

        /// <summary>
        /// Blue only when the current call reports outgoing video started; with no call or no call
        /// info, the button shows normal.
        /// </summary>
        private void ToggleVideoButtonStyle()
        {
            var call = GetCurrentCall();
            var callinfo = call != null ? call.getCallInfo() : null;
            if (callinfo != null && callinfo.videoOutStarted)
            {
                btnVideo.Background = _blueColor;
            }
            else
            {
                btnVideo.Background = _normalColor;
            }
        }

        /// <summary>
        /// Returns the current call's local connection only when the slot supports SIP chat, the
        /// other party is a special menu, system parameters exist, and its DN equals the WebRTC
        /// gateway DN. Otherwise it returns null.
        /// </summary>
        private LocalConnection GetLocalConnectionIfIsSipChatSupported()
        {
            if (!Biz.Instance.IsSipChatSupported(_currentCallSlot))
            {
                return null;
            }

            var call = GetCurrentCall();
            var localConnection = Biz.Instance.GetLocalConnection(call);
            if (localConnection == null)
            {
                return null;
            }

            if (localConnection.OtherPartyType == DnType.SpecialMenu && DialPadOperationsVM.Instance.CurrentUserProfileInfo.SystemParameters != null
                && localConnection.OtherPartyDn == DialPadOperationsVM.Instance.CurrentUserProfileInfo.SystemParameters.WebRtcGatewayDn)
            {
                return localConnection;
            }

            return null;
        }

        private void ToggleStartChatButtonStyle()
        {
            
        }

        /// <summary>
        /// A muted call shows blue with the mute-off icon; a null or unmuted call shows the normal
        /// look with the mute-on icon.
        /// </summary>
        private void ToggleMicrophoneButtonStyle(IVCECall call)
        {
            if (call != null && call.isMicrophoneMuted())
            {
                btnMuteOrUnmute.Background = _blueColor;
                btnMuteOrUnmute.Content = new ButtonContent() { Icon = _muteOff, Text = this.TryFindResource("Mute").ToString() };
            }
            else
            {
                btnMuteOrUnmute.Background = _normalColor;
                btnMuteOrUnmute.Content = new ButtonContent() { Icon = _muteOn, Text = this.TryFindResource("Mute").ToString() };
            }
        }

        /// <summary>
        /// Takes the recording flag from the caller instead of asking Biz for the current slot.
        /// </summary>
        private void ToggleRecordingButtonStyleForLocalConnection(bool isRecording)
        {
            if (isRecording)
            {
                btnRecording.Content = new ButtonContent() { Icon = _recordingOn, Text = this.TryFindResource("Recording").ToString() };
                btnRecording.Background = _blueColor;
            }
            else
            {
                btnRecording.Content = new ButtonContent() { Icon = _recordingOff, Text = this.TryFindResource("Recording").ToString() };
                btnRecording.Background = _normalColor;
            }
        }

        /// <summary>
        /// The recording state comes from Biz for the current slot, and the icon and colour are set
        /// together.
        /// </summary>
        private void ToggleRecordingButtonStyle()
        {
            if (Biz.Instance.IsCallRecorded(_currentCallSlot))
            {
                btnRecording.Content = new ButtonContent()
                {
                    Icon = _recordingOn,
                    Text = this.TryFindResource("Recording").ToString()
                };
                btnRecording.Background = _blueColor;
            }
            else
            {
                btnRecording.Content = new ButtonContent()
                {
                    Icon = _recordingOff,
                    Text = this.TryFindResource("Recording").ToString()
                };
                btnRecording.Background = _normalColor;
            }
        }

        /// <summary>
        /// Only whichever of hold and retrieve is visible gets content, and hold is checked first.
        /// If neither is visible, both keep their content.
        /// </summary>
        private void SetOrResetHoldRetrieveImage()
        {
            if (btnHold.Visibility == System.Windows.Visibility.Visible)
            {
                btnHold.Content = new ButtonContent
                {
                    Icon = TryFindResource("imgHold") as ImageSource,
                    Text = this.TryFindResource("Hold").ToString()
                };
                btnRetrieve.Content = null;
            }
            else if (btnRetrieve.Visibility == System.Windows.Visibility.Visible)
            {
                btnHold.Content = null;
                btnRetrieve.Content = new ButtonContent
                {
                    Icon = TryFindResource("imgResume") as ImageSource,
                    Text = this.TryFindResource("Resume").ToString()
                };
            }
        }

    }
}
