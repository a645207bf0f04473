/*
 * Turns the dial pad user's input (global hotkeys, button clicks, key presses, typed text and
 * clipboard pastes) and call engine events into call operations and dialer UI updates. Each action
 * takes one of two routes: a softphone path that drives IVCECall objects through Biz, and a CTI
 * path, chosen by Biz.Instance.IsProfilesUsingCTI, that drives local connections and
 * App.PhysicalPhoneDevice. The handlers share the view's _currentCallSlot, _dialerState and
 * _transferHoldSucceeded fields, so whichever slot is current decides which call a button acts on.
 * Slow device commands run on BackgroundWorker threads, while slot and dialer state changes start
 * with Biz.Instance.EnsureRunningInUiThread.
 */
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using MyPhoneLocalConnection = _soldeLin.Model.MyPhoneLocalConnection;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Hotkey;
using MyPhone.Notifications;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using VCEWindows8Agent;

namespace _soldeLin.Views
{
    public partial class DialPadView : IDataChanged, IDeprecatedFrontend
    {


        #region "HOT KEY Support"

        /// <summary>
        /// Maps each hotkey id to the same action as its dial pad button. The clipboard hotkey runs
        /// at once on the raising thread. Every other id is queued on the WPF dispatcher, and
        /// exceptions there are logged and not rethrown. Most cases check the button's IsEnabled
        /// first, so a hotkey cannot do what the visible UI would refuse.
        /// </summary>
        private void HotKeyManager_HotKeyPressed(object sender, HotkeyEventArgs e)
        {
            // The clipboard case returns before the dispatcher call, so it is the only hotkey not
            // queued behind pending UI work.
            if (e.Id == HotkeyIdentifier.Clipboard)
            {
                HotkeyClipboard();
                return;
            }
            // BeginInvoke is asynchronous, so this handler returns before the switch runs. The
            // closure captures e and reads e.Id later on the UI thread.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    switch (e.Id)
                    {
                        case HotkeyIdentifier.AnswerCall:
                            // Answers whatever is ringing in the current slot. No button state is
                            // checked, so the hotkey works even if the answer button is not on
                            // screen.
                            this.IncomingCallAnswer(this._currentCallSlot);
                            break;
                        case HotkeyIdentifier.BlindTransfer:
                            // A blind transfer is refused while an attended transfer is pressed or
                            // a transfer target is being dialled, which keeps the two transfer
                            // modes from overlapping.
                            if (btnTransfer.IsEnabled && !this.AttendantTransferPressed() && !this.DialingTransfer())
                                this.btnTransfer_Click(this, null);
                            break;
                        case HotkeyIdentifier.AttendedTransfer:
                            if (btnAttendantTransfer.IsEnabled && !this.TransferPressed() && !this.DialingTransfer())
                                this.btnAttendantTransfer_Click(this, null);
                            break;
                        case HotkeyIdentifier.HoldResume:
                            // Acts as a toggle. Hold wins if it is enabled, otherwise retrieve is
                            // tried. If neither button is enabled, the key does nothing.
                            if (btnHold.IsEnabled)
                                this.btnHold_Click(this, null);
                            else if (this.btnRetrieve.IsEnabled)
                                this.btnRetrieve_Click(this, null);
                            break;
                        case HotkeyIdentifier.DivertToVM:
                            // Diverts the call in the current slot, with no button state check, as
                            // for AnswerCall.
                            this.IncomingCallDivert(this._currentCallSlot);
                            break;
                        case HotkeyIdentifier.HangUp:
                            //The client MUST NOT pressed CANCEL TRANSFER button first. 
                            //To make the hot key (CTRL+R) as expected, don't check the button visibilty.
                            if (this.AttendantTransferPressed() || this.TransferPressed())
                            {
                                this.CancelTransfer(this._currentCallSlot);
                            }
                            else
                            {
                                // Outside transfer mode, hang-up ends the current call or local
                                // connection, the same as the main end-call button.
                                this.EndCallOrLocalConnection();
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Error occurred in hot key press event handler");
                    Log.Exception(ex);
                }
            }));
        }
        #endregion
        #region "Click Events"

        /// <summary>
        /// Both branches can run for one press. A softphone call is held through Biz, and a current
        /// local connection is held on the physical phone, but only when the phone model supports
        /// CTI. With neither present, nothing happens.
        /// </summary>
        private void btnHold_Click(object sender, RoutedEventArgs e)
        {
            var call = this.GetCurrentCall();
            var lc = this.GetCurrentLocalConnection();
            if (call != null)
            {
                Biz.Instance.HoldCall(call);
            }
            if (lc != null && IsPhoneModelSupportsCTI)
            {
                this.HoldCallUsingPhysicalDevice();
            }
        }

        /// <summary>
        /// If this is an attended transfer, it completes the attended transfer, streight transfer is completed when transfer is pressed
        /// the second time(number is already specified)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnTransfer_Click(object sender, RoutedEventArgs e)
        {
            // The transfer step only starts after the dialled-number box's search has finished.
            await txtDialledNumberBox.PerfromSearch();
            this.CompleteTransfer(this._currentCallSlot);
        }

        /// <summary>
        /// Implements both presses of a blind or attended transfer for a slot. If the slot already
        /// has an attended-transfer partner, this press completes the transfer. Otherwise it moves
        /// the dialer into TRANSFER_PRESSED_NO_NUMBER so the user can enter a target. The CTI
        /// branch needs a Connected local connection. The softphone branch needs an ESTABLISHED or
        /// HOLD call, and any other state returns without changes.
        /// </summary>
        private void CompleteTransfer(int slot)
        {
            // Every UI-changing entry point in this file calls this first, because the dialer
            // controls and slot state are touched afterwards.
            Biz.Instance.EnsureRunningInUiThread();
            if (Biz.Instance.IsProfilesUsingCTI)
            {
                MyPhoneLocalConnection lc = Biz.Instance.GetLocalConnectionInSlot(slot);
                if (lc != null && lc.State == LocalConnectionState.Connected)
                {
                    // A result other than INVALID_INDEX means a consultation call already exists
                    // for this slot, so this press finalizes the transfer instead of starting one.
                    var toSlot = Biz.Instance.GetAttendedTransferToSlot(slot);
                    if (toSlot != Biz.INVALID_INDEX)
                    {
                        //Complete attended transfer
                        var bgw = new BackgroundWorker();
                        bgw.DoWork += (a, b) =>
                        {
                            // Runs on a worker thread so the device command does not block the UI.
                            // No completion handler is attached, so the dialer state is not
                            // changed here.
                            App.PhysicalPhoneDevice.FinalizeTransfer();
                        };
                        bgw.RunWorkerAsync();
                    }
                    else
                    {
                        StopRinging();
                        // On the CTI path the flag is set to true without a hold request from this
                        // method. The softphone path instead derives it from the call state.
                        _transferHoldSucceeded = true;
                        this.SetDialerState(DialerState.TRANSFER_PRESSED_NO_NUMBER, false);
                        this.UpdateUserInfo(null);
                        this.ToggleDialerCallOptions(false);
                    }
                }
            }
            else
            {
                // A missing call in the slot makes the softphone path a no-op.
                IVCECall call = Biz.Instance.GetCallInSlot(slot);
                if (call == null)
                    return;

                // Only established or held calls can be transferred. Ringing or dialing calls
                // return silently.
                VCEManagedCallState state = call.getState();
                if (state != VCEManagedCallState.ESTABLISHED && state != VCEManagedCallState.HOLD)
                    return;

                int toSlot = Biz.Instance.GetAttendedTransferToSlot(slot);
                if (toSlot != Biz.INVALID_INDEX)
                {
                    IVCECall attendantCall = Biz.Instance.GetCallInSlot(toSlot);
                    if (attendantCall != null)
                    {
                        // The partner call transfers the original one. A failure only writes to
                        // the output, and both outcomes return before any dialer state change.
                        if (!attendantCall.transferAttendant(call))
                            EventManager.Instance.WriteToOutput("Transfer failed");

                        return;
                    }
                }
                // Records whether the call was already on hold. For example, state HOLD gives true
                // and ESTABLISHED gives false, since in that case the hold is only requested
                // below.
                _transferHoldSucceeded = state == VCEManagedCallState.HOLD;
                this.SetDialerState(DialerState.TRANSFER_PRESSED_NO_NUMBER, false);
                this.UpdateUserInfo(null);
                this.ToggleDialerCallOptions(false);

                // An established call is put on hold while the user types the target. If HoldCall
                // returns false, the dialer returns to the ESTABLISHED view with its call options,
                // which undoes the state change made above.
                if (state == VCEManagedCallState.ESTABLISHED)
                {
                    if (!Biz.Instance.HoldCall(call))
                    {
                        StopRinging();
                        this.SetDialerState(DialerState.ESTABLISHED, false);
                        this.ToggleDialerCallOptions(true);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the in-call options for the plain keypad. The end-call button is widened to two
        /// grid columns to fill the space left by the hidden outgoing, commit and backspace
        /// buttons, and btnGoBack_Click restores the options.
        /// </summary>
        private void btnKeypad_Click(object sender, RoutedEventArgs e)
        {
            this.ToggleDialerCallOptions(false);
            this.TogglePhoneOperations(false);
            this.btnOutgoingCall.Visibility = Visibility.Hidden;
            this.btnTransferCommit.Visibility = Visibility.Hidden;
            this.btnBackSpace.Visibility = Visibility.Hidden;
            System.Windows.Controls.Grid.SetColumnSpan(btnMainCallEnd, 2);
            this.btnMainCallEnd.Visibility = Visibility.Visible;
            this.btnGoBack.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Mute is a toggle on both paths. For a softphone call, the new state is computed from
        /// isMicrophoneMuted. The physical phone receives a bare Mute command on a worker thread,
        /// so its state is not read here.
        /// </summary>
        private void btnMuteOrUnmute_Click(object sender, RoutedEventArgs e)
        {
            var call = this.GetCurrentCall();
            var lc = this.GetCurrentLocalConnection();
            if (call != null)
            {
                bool shouldMuteMicrophone = !call.isMicrophoneMuted();
                call.muteMicrophone(shouldMuteMicrophone);
                // The plugin call handler gets the new mute state and the call's getTag3CX value,
                // so plugins see the same state the microphone was set to.
                PluginLoader.callHandler.OnCallMuted(shouldMuteMicrophone, call.getTag3CX());
                this.ToggleMicrophoneButtonStyle(call);
            }
            if (lc != null && IsPhoneModelSupportsCTI)
            {
                var bgw = new BackgroundWorker();
                bgw.DoWork += (a, b) =>
                {
                    App.PhysicalPhoneDevice.Mute();
                };
                bgw.RunWorkerAsync();
            }
        }

        private void btnSpeaker_Click(object sender, RoutedEventArgs e)
        {
            var call = this.GetCurrentCall();
            var lc = this.GetCurrentLocalConnection();
            if (call != null)
            {
                // For a softphone call only the button background flips between _normalColor and
                // _blueColor. No audio routing is changed by this line.
                btnSpeaker.Background = btnSpeaker.Background.Equals(_normalColor) ? _blueColor : _normalColor;
            }
            if (lc != null && IsPhoneModelSupportsCTI)
            {
                var bgw = new BackgroundWorker();
                bgw.DoWork += (a, b) =>
                {
                    // SpeakerOnOff is a device toggle, sent without checking the phone's current
                    // speaker state.
                    App.PhysicalPhoneDevice.SpeakerOnOff();
                };
                bgw.RunWorkerAsync();
            }
        }

        private void btnVideo_Click(object sender, RoutedEventArgs e)
        {
            // Looks up the slot record for the current slot number and, if it holds a call,
            // selects the capture device named "GlobalCapture" for it.
            var currentCallSlot = Biz.Instance.GetCallSlotByNumber(this._currentCallSlot);
            if (currentCallSlot.call != null)
            {
                currentCallSlot.call.SelectCaptureDevice("GlobalCapture");
            }
        }

        /// <summary>
        /// Makes a consultation call (placing another call). The current call is put on hold. btnAttendantTransfer is toggled to be in transfer mode, showing a btnCommitTransfer button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnAttendantTransfer_Click(object sender, RoutedEventArgs e)
        {
            await txtDialledNumberBox.PerfromSearch();
            this.InitiateAttendedTransfer(this._currentCallSlot);
        }

        /// <summary>
        /// Asks Biz to start a consultation call for the slot. On success the view switches to the
        /// new slot and returns true. INVALID_INDEX leaves the current slot shown and returns
        /// false.
        /// </summary>
        private bool InitiateAttendedTransfer(int slot)
        {
            Biz.Instance.EnsureRunningInUiThread();
            int newSlot = Biz.Instance.InitiateAttendedTransfer(slot);
            if (newSlot != Biz.INVALID_INDEX)
            {
                this.HandleCallSlotChanged(newSlot);
                return true;
            }
            return false;
        }

        private void btnConference_Click(object sender, RoutedEventArgs e)
        {
            // Suppose btnConference button is enabled only when
            // there is a ConferenceGatewayNumber.
            if (string.IsNullOrEmpty(this.ConferenceGatewayNumber) || DialPadOperationsVM.Instance.CurrentUserProfileInfo == null)
            {
                // Something is wrong happened.
                return;
            }

            // When the current call is already a conference, the button only navigates to the
            // conferences view.
            if (this.IsConferenceCall())
            {
                Biz.Instance.GoToConferencesView();
            }
            else
            {
                // Stores ConferenceTransferNumber as the slot's last transfer destination before
                // the private conference starts. The participant list passed in is empty.
                Biz.Instance.GetCallSlotByNumber(this._currentCallSlot).lastTransferDestination = ConferenceTransferNumber;
                List<string> conferenceParticipants = new List<string>();
                this.StartPrivateConference(conferenceParticipants);
                Biz.Instance.GoToConferencesView();
            }
        }

        /// <summary>
        /// Chooses one recording strategy, checked in this order: remote control of recording when
        /// the channel supports it, then toggling a softphone call, then a start request for a
        /// local connection over an authenticated channel. Any exception is logged and the button
        /// state is left as it was.
        /// </summary>
        private void btnRecording_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var call = this.GetCurrentCall();
                var lc = this.GetCurrentLocalConnection();
                bool isRequestControlCallRecordingSupported = App.Channel != null && App.Channel.IsRequestControlCallRecordingSupported();
                if (isRequestControlCallRecordingSupported)
                {
                    #region remote call control recording
                    // With no local connection in the current slot, the softphone call's tag is
                    // used to find the matching connection in MyConnections.
                    if (lc == null)
                    {
                        string tcxTag = call.getTag3CX();
                        lc = DialPadOperationsVM.Instance.MyConnections.GetLocalConnectionByTcxTag(tcxTag);
                    }
                    if (lc != null)
                    {
                        var folder = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber;
                        // The action follows the connection's state. Paused gives Resume,
                        // recording gives Pause, and anything else gives Start. For example,
                        // Recording true with RecordingPaused false gives Pause. Paused is tested
                        // first, so a paused recording resumes even if Recording is also true.
                        var recordingAction = RecordingAction.Start;
                        if (lc.RecordingPaused)
                        {
                            recordingAction = RecordingAction.Resume;
                        }
                        else if (lc.Recording)
                        {
                            recordingAction = RecordingAction.Pause;
                        }
                        var request = new RequestControlCallRecording()
                        {
                            LocalConnectionId = lc.ID,
                            IsLocal = lc.OwnerDN == folder,
                            RecAction = recordingAction,
                            Folder = folder
                        };
                        // The request is sent without reading a response, so the button style is
                        // not changed in this branch.
                        App.Channel.Request(request);
                    }
                    #endregion
                }
                else if (call != null)
                {
                    // Passes the inverse of the slot's current recorded state, so each press flips
                    // recording on or off.
                    Biz.Instance.RecordCall(call, !Biz.Instance.IsCallRecorded(_currentCallSlot));
                    ToggleRecordingButtonStyle();
                }
                else if (lc != null && App.Channel != null && App.Channel.IsAuthenticated)
                {
                    var ownerDn = lc.OwnerDN;
                    var localConnId = lc.ID;
                    var isLocal = ownerDn == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber;
                    var req = new RequestRecordCall()
                    {
                        IsLocal = isLocal,
                        LocalConnectionId = localConnId,
                        Folder = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber
                    };

                    // Only an acknowledgement with Success false shows the server message. Any
                    // other result marks the connection as recording and updates the button.
                    var response = App.Channel.Request(req) as ResponseAcknowledge;
                    if (response != null && response.Success == false)
                    {
                        // The dialog title is looked up from the "Record" resource.
                        System.Windows.MessageBox.Show(response.Message, this.TryFindResource("Record").ToString());
                    }
                    else
                    {
                        lc.IsRecordingOn = true;
                        this.ToggleRecordingButtonStyleForLocalConnection(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when recording call in dial pad");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Does nothing without a current call. Otherwise the dialer state and user info are
        /// updated before retrieve is requested on the call.
        /// </summary>
        private void btnRetrieve_Click(object sender, RoutedEventArgs e)
        {
            var call = this.GetCurrentCall();
            if (call != null)
            {
                this.SetDialerState(DialerState.HOLD, false);
                this.UpdateUserInfo(call);
                call.retrieve();
            }
        }

        /// <summary>
        /// Hangup and move to next call.
        /// This button only should be enabled in multi-line mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEndLine_Click(object sender, RoutedEventArgs e)
        {
            // EndLine does the hang-up and the move to the next call.
            this.EndLine();
        }

        /// <summary>
        /// Called when the user presses the Cancel Transfer button - show the dialing keypad, terminate the call with the second party and remove transfer option. This call has to be in 
        /// transfer mode(transfer should be pressed first).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelTransfer_Click(object sender, RoutedEventArgs e)
        {
            // Cancels the transfer for the slot currently shown.
            this.CancelTransfer(this._currentCallSlot);
        }

        /// <summary>        
        /// Called when the user presses the btnCommitTransfer button. It starts the transfer procedure, this call is ended
        /// and the call in transfer mode held, and that call is transferred to the newly established consultation call with the third participant.
        /// Dialpad options are shown for the current call(btnAttendantTransfer) - that is - the transferred call that has replaced the current one in this slot.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTransferCommit_Click(object sender, RoutedEventArgs e)
        {
            // CommitTransfer carries out the steps described above. This handler adds no checks of
            // its own.
            this.CommitTransfer();
        }

        /// <summary>
        /// Returns from the keypad opened by btnKeypad_Click, with the options recomputed for the
        /// current call.
        /// </summary>
        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            this.ToggleDialerCallOptions(true);
            this.UpdateCallOptions(this.GetCurrentCall());
        }

        /// <summary>
        /// The conference collection affects which call options apply, so any change refreshes them
        /// for the current call.
        /// </summary>
        private void OnConferencesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.UpdateCallOptions(this.GetCurrentCall());
        }

        private void btnMainCallEnd_Click(object sender, RoutedEventArgs e)
        {
            // Shared with the Escape and Return keys, which call the same method.
            this.EndCallOrLocalConnection();
        }
        #endregion //Click Events
        #region "Private functions"

        private void ConfigureAccounts()
        {
            // Forwarded to the view model when the engine reports an accounts configuration
            // change.
            DialPadOperationsVM.Instance.ConfigureAccounts();
        }

        /// <summary>
        /// Video is offered only for softphone profiles and the speaker button only for CTI
        /// profiles. The speaker button is always disabled here, so in CTI mode it shows but cannot
        /// be pressed.
        /// </summary>
        private void SelectUIMode()
        {
            var isCTIProfile = Biz.Instance.IsProfilesUsingCTI;
            this.btnVideo.Visibility = isCTIProfile == false ? Visibility.Visible : Visibility.Hidden;
            this.btnSpeaker.Visibility = isCTIProfile == false ? Visibility.Hidden : Visibility.Visible;
            this.btnSpeaker.IsEnabled = false; //For now, disable speaker phone button (there is a handset handling the call and not loudspeaker)
        }

        /// <summary>
        /// Phone Mode button and Dial pad on dialer/search box area toggle operations
        /// </summary>
        public void ToggleDialPadKeyOperations()
        {
            // Recomputes four independent controls from the active profile, the channel's
            // authentication and the CTI mode. None of them depends on another's result, so the
            // order does not matter, and the method can be called again whenever any of these
            // inputs change.
            TogglePhoneModeBtn();
            ToggleQueues();
            ToggleDND();
            ToggleVoiceMailBtn();
        }

        /// <summary>
        /// Enables/disables the Physical Phone btn and Dial Pad on dialer area
        /// </summary>
        private void TogglePhoneModeBtn()
        {
            // Without an active profile, the phone mode button is disabled.
            var currentUserProfile = Biz.Instance.GetActiveProfile();
            // Should not allow user to toggle phone mode button when no profile
            this.StatusControl.IsPhoneBtnEnabled = currentUserProfile != null;

            // The lines grid is collapsed in CTI mode, so it takes no layout space.
            this.LinesGrid.Visibility = Biz.Instance.IsProfilesUsingCTI ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Enables/disables the Queues btn on dialer area
        /// </summary>
        private void ToggleQueues()
        {
            // Queues need both an active profile and an authenticated channel.
            var currentUserProfile = Biz.Instance.GetActiveProfile();
            // Should not allow user to toggle queues button when no profile or channel is unauthenticated
            this.StatusControl.IsQueueBtnEnabled = currentUserProfile != null && App.Channel != null && App.Channel.IsAuthenticated;
        }

        /// <summary>
        /// Sets the enabled state of the auto-answer button
        /// </summary>
        private void ToggleDND()
        {
            var currentUserProfile = Biz.Instance.GetActiveProfile();
            // Should not allow user to toggle auto-answer button when no profile or channel is unauthenticatedor in CTI phone or phone does not support CTI
            DialPadOperationsVM.Instance.AutoAnswer.IsEnabled = currentUserProfile != null
                && App.Channel != null && App.Channel.IsAuthenticated && (Biz.Instance.IsProfilesUsingCTI == false || Biz.Instance.IsPhoneModelSupportsCTI);
        }

        /// <summary>
        /// Enables Voice mail button
        /// </summary>
        private void ToggleVoiceMailBtn()
        {
            var currentUserProfile = Biz.Instance.GetActiveProfile();
            // Should not allow user to toggle voicemail button when no profile or channel is unauthenticated or CTI mode
            this.StatusControl.IsVoiceMailBtnEnabled = currentUserProfile != null && (Biz.Instance.IsProfilesUsingCTI == false || App.Channel != null && App.Channel.IsAuthenticated);
        }

        /// <summary>
        /// Removes the incoming call entry for a call slot.
        /// </summary>
        /// <param name="slot">an call slot index</param>
        private void RemoveIncomingCallEntry(int slot)
        {
            Biz.Instance.EnsureRunningInUiThread();
            // Only the first ringing entry for the slot is removed. If there is no entry, nothing
            // happens.
            var incomingCall = DialPadOperationsVM.Instance.RingingCalls.FirstOrDefault(x => x.Slot == slot);
            if (incomingCall != null)
            {
                DialPadOperationsVM.Instance.RemoveRingingCall(incomingCall);
            }
        }

        /// <summary>
        /// Routes pasted or typed text by dialer state. During ESTABLISHED or DIALING, softphone
        /// text goes to the contact box and CTI text is dropped. In every other state it is
        /// inserted into the dialled-number box.
        /// </summary>
        private void CopyTextToDialerBox(string textToCopy)
        {
            
            if (_dialerState == DialerState.ESTABLISHED ||
                        _dialerState == DialerState.DIALING)
            {
                if (!Biz.Instance.IsProfilesUsingCTI)
                {
                    // Adds a line break only while the contact text has fewer than two. For
                    // example, "Name" becomes "Name\r\n5", then "Name\r\n5\r\n6", and from then on
                    // digits extend the third line, as in "Name\r\n5\r\n67".
                    if (System.Text.RegularExpressions.Regex.Matches(txtContact.Text, Environment.NewLine).Count < 2)
                        txtContact.Text += Environment.NewLine;

                    txtContact.Text = txtContact.Text + textToCopy;
                }
            }
            else
            {
                // Insert goes through the dialled-number box's own method rather than appending to
                // its text.
                txtDialledNumberBox.Insert(textToCopy);
            }
        }

        /// <summary>
        /// With a destination, this only copies it into the dialer and returns without changing the
        /// slot. With none, the view moves to the first free call slot.
        /// </summary>
        private void OpenLine(string destanation = "")
        {
            Biz.Instance.EnsureRunningInUiThread();
            if (!string.IsNullOrEmpty(destanation))
            {
                CopyTextToDialerBox(destanation);
                return;
            }

            // Whatever GetFirstFreeCallSlot returns is passed on unchecked.
            var slot = Biz.Instance.GetFirstFreeCallSlot();

            this.HandleCallSlotChanged(slot);
        }

        /// <summary>
        /// Captures user's input for dialpad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void HandlePreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Handles only Escape, Return and V. All other keys are left unhandled so normal input
            // continues.
            switch (e.Key)
            {
                case Key.Escape:
                    {
                        // Escape is always consumed and always hides the search results, even when
                        // none of the checks below match.
                        e.Handled = true;
                        txtDialledNumberBox.SearchResultVisibility = Visibility.Collapsed;
                        // The checks run in priority order, and only the first match acts.
                        if (IncomingCallGrid.IsVisible)
                        {
                            // Declining a visible incoming call takes priority over ending any
                            // active call.
                            IncomingCallDecline(this._currentCallSlot);
                            return;
                        }
                        if (this.btnEndLine.IsVisible && this.btnEndLine.IsEnabled)
                        {
                            this.EndLine();
                            return;
                        }
                        if ((this.btnMainCallEnd.IsVisible && this.btnMainCallEnd.IsEnabled)
                            || (this.btnCallEnd.IsVisible && this.btnCallEnd.IsEnabled))
                        {
                            this.EndCallOrLocalConnection();
                            return;
                        }
                        if (this.btnCancelCallOperation.IsVisible && this.btnCancelCallOperation.IsEnabled)
                        {
                            // Invoked with a null RoutedEventArgs, which the handler does not
                            // read.
                            this.btnCancelCallOperation_Click(btnCancelCallOperation, null);
                            return;
                        }
                        if (this.btnCancelTransfer.IsVisible && this.btnCancelTransfer.IsEnabled)
                        {
                            this.CancelTransfer(this._currentCallSlot);
                            return;
                        }
                    }
                    return;
                case Key.Return:
                    {
                        // Return runs the first matching branch only. The order is: answer an
                        // incoming call, dial from the outgoing button, dial search results on a
                        // free slot, commit a transfer, end the line, end the call, cancel the
                        // transfer, and finally, when idle, reopen the last destination or dial.
                        if (IncomingCallGrid.IsVisible)
                        {
                            this.IncomingCallAnswer(this._currentCallSlot);
                        }
                        else if (this.btnOutgoingCall.IsVisible && this.btnOutgoingCall.IsEnabled)
                        {
                            // While in a call, this branch does nothing, and the later branches
                            // are skipped because they are else-if alternatives.
                            if (!IsInCall)
                            {
                                // Dials whatever number the dialled-number box currently resolves
                                // to.
                                MakeOutgoingCall(txtDialledNumberBox.GetNumber());
                                txtDialledNumberBox.SearchResultVisibility = Visibility.Collapsed;
                            }
                        }
                        else if (this.txtDialledNumberBox.SearchResultVisibility == Visibility.Visible && !string.IsNullOrWhiteSpace(this.txtDialledNumberBox.GetNumber()))
                        {
                            Biz.Instance.EnsureRunningInUiThread();
                            var slot = Biz.Instance.GetFirstFreeCallSlot();
                            // Without a free slot, Return does nothing and the search results stay
                            // visible.
                            if (Biz.INVALID_INDEX != slot)
                            {
                                this.HandleCallSlotChanged(slot);
                                // The slot switch happens first so the outgoing call is placed on
                                // the free slot rather than the previously shown one.
                                this.MakeOutgoingCall(txtDialledNumberBox.GetNumber());
                                txtDialledNumberBox.SearchResultVisibility = Visibility.Collapsed;
                            }
                        }
                        else if (this.btnTransferCommit.IsVisible && this.btnTransferCommit.IsEnabled)
                        {
                            // Same path as the commit button, so Return completes a pending
                            // transfer.
                            this.CommitTransfer();
                        }
                        else if (this.btnEndLine.IsVisible && this.btnEndLine.IsEnabled)
                        {
                            this.EndLine();
                        }
                        else if ((this.btnMainCallEnd.IsVisible && this.btnMainCallEnd.IsEnabled)
                                    || (this.btnCallEnd.IsVisible && this.btnCallEnd.IsEnabled))
                        {
                            this.EndCallOrLocalConnection();
                        }
                        else if (this.btnCancelTransfer.IsVisible && this.btnCancelTransfer.IsEnabled)
                        {
                            this.CancelTransfer(this._currentCallSlot);
                        }
                        else if (this._dialerState == DialerState.NO_CALL_NO_NUMBER)
                        {
                            // When idle with no search results showing, the last destination is
                            // copied back into the dialer rather than dialled. With results
                            // visible, the number is dialled immediately.
                            if (txtDialledNumberBox.SearchResultVisibility != Visibility.Visible)
                                this.OpenLine(_lastDestination);
                            else
                            {
                                this.MakeOutgoingCall(txtDialledNumberBox.GetNumber());
                                txtDialledNumberBox.SearchResultVisibility = Visibility.Collapsed;
                            }
                        }
                        // Return is consumed even when no branch matched.
                        e.Handled = true;
                    }
                    return;
                case Key.V:
                    {
                        // Requires Ctrl alone, since Modifiers must equal Control exactly, so
                        // Ctrl+Shift+V is not intercepted.
                        if (Keyboard.Modifiers == ModifierKeys.Control
                            && CanPasteNumberToDialPad)
                        {
                            var textData = Clipboard.GetText();
                            // When the dialled-number box has focus, the key is left to the box's
                            // own paste. An empty clipboard also leaves it unhandled.
                            if (!string.IsNullOrEmpty(textData) && !txtDialledNumberBox.IsFocused)
                            {
                                this.CopyTextToDialerBox(textData);
                                e.Handled = true;
                            }
                        }
                    }
                    return;
            }
        }

        /// <summary>
        /// Captures user's input for dialpad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void HandlePreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Every text input is consumed here, so no other control receives the typed
            // characters. They are routed through CopyTextToDialerBox instead.
            e.Handled = true;
            this.CopyTextToDialerBox(e.Text);
            // DTMF is sent only in a softphone call that is not in either transfer mode, so digits
            // typed for a transfer target are not sent to the connected party.
            if (IsInCall && !TransferPressed() && !AttendantTransferPressed() && !Biz.Instance.IsProfilesUsingCTI)
            {
                SendDTMF(e.Text);
            }
            // This check is separate from the DTMF one, so the dial sound also plays while idle.
            // It plays only for characters in acceptedDTMFCharacters and only on softphone
            // profiles.
            if (!string.IsNullOrEmpty(e.Text) && acceptedDTMFCharacters.Contains(e.Text) && !Biz.Instance.IsProfilesUsingCTI)
            {
                StartNumberDialSound();
            }
        }

        private void ClearFocus()
        {
            // The view takes focus only when the main window is active, so a background window
            // does not pull focus.
            if (System.Windows.Application.Current.MainWindow != null && System.Windows.Application.Current.MainWindow.IsActive)
                this.Focus();
        }

        #region Events from VC mobile engine

        /// <summary>
        /// The engine event handlers below unpack their event args and forward them to the view's
        /// state methods, which do the actual work.
        /// </summary>
        private void Instance_SlotChanged(object sender, SlotChangedEventArgs e)
        {
            this.SlotChanged(e.SlotNumber);
        }

        private void Instance_CallVideoOutStarted(object sender, CallVideoWndChangedEventArgs e)
        {
            this.ToggleVideoButtonStyle();
        }

        private void Instance_CallVideoOutStopped(object sender, CallEventArgs e)
        {
            this.ToggleVideoButtonStyle();
        }

        private void Instance_SipChatSupported(object sender, CallEventArgs e)
        {
            this.ToggleStartChatButtonStyle();
        }

        private void Instance_AccountsConfigurationChanged(object sender)
        {
            ConfigureAccounts();
        }

        private void Instance_ConfigurationChanged(object sender)
        {
            ConfigurationChanged();
        }

        private void Instance_SipShutdown(object sender, EventArgs e)
        {
            this.ClearBurstStatus();
        }

        private void Instance_CallRinging(object sender, CallEventArgs e)
        {
            this.Ringing(e.Call);
        }

        private void Instance_CallRequestFailed(object sender, CallRequestFailedEventArgs e)
        {
            // Passes the slot, failure type and code through unchanged.
            CallRequestFailed(e.SlotNumber, e.Type, e.Code);
        }

        private void Instance_CallRemoteAttachedDataChanged(object sender, CallEventArgs e)
        {
            this.CallRemoteAttachedDataChanged(e.Call);
        }

        private void Instance_CallHold(object sender, CallEventArgs e)
        {
            this.Hold(e.Call);
        }

        private void Instance_CallHeld(object sender, CallEventArgs e)
        {
            this.Held(e.Call);
        }

        private void Instance_CallEstablished(object sender, CallEventArgs e)
        {
            this.Established(e.Call);
        }

        /// <summary>
        /// Acts only when the ended slot is the one on screen. It cancels any attended transfer on
        /// that slot, then switches to the lowest-numbered other slot holding a local connection.
        /// For example, with slot 1 ended and connections in slots 0 and 3, the view moves to slot
        /// 0. With none, the view stays on the ended slot.
        /// </summary>
        private void AutoSwitchToPreviousLine(int slot)
        {
            Biz.Instance.EnsureRunningInUiThread();

            // We should switch when the line is in use since the subsequent logic 
            // will find a next pending call and answer it.
            if (slot != _currentCallSlot)
                return;

            // The attended transfer is cancelled before switching, so the ended slot does not
            // remain linked to a consultation call.
            Biz.Instance.CancelAttendedTransfer(slot);

            for (int i = 0; i < Biz.NUM_SLOTS; ++i)
            {
                if (i != slot)
                {
                    if (Biz.Instance.GetLocalConnectionInSlot(i) != null)
                    {
                        this.HandleCallSlotChanged(i);
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Before CallEnded runs, the call is still reachable in its slot, so its
        /// external-application id can be removed. The id is the slot number followed by the other
        /// party's SIP id number, for example slot 2 and "101" give "2101".
        /// </summary>
        private void Instance_CallEnded(object sender, SlotChangedEventArgs e)
        {
            Biz.Instance.EnsureRunningInUiThread();

            var call = Biz.Instance.GetCallInSlot(e.SlotNumber);
            if (call != null)
            {
                var callInfo = call.getCallInfo();
                if (callInfo != null)
                {
                    string callId = call.getCallSlot().ToString() + callInfo.otherSIPIDNumber;
                    _launchedExternalApplicationCallIds.Remove(callId);
                }
            }

            // Ends the call in the view's state first. The automatic line switch after it applies
            // only in CTI mode.
            CallEnded(e.SlotNumber);

            if (Biz.Instance.IsProfilesUsingCTI)
            {
                AutoSwitchToPreviousLine(e.SlotNumber);
            }
        }

        private void Instance_CallDialing(object sender, CallEventArgs e)
        {
            this.Dialing(e.Call);
        }

        private void Instance_LineUnRegistered(object sender, LineUnregisteredEventArgs e)
        {
            LineUnregistered(e.SlotNumber, e.Code);
        }

        private void Instance_LineRegistered(object sender, LineRegistrationEventArgs e)
        {
            LineRegistered(e.SlotNumber);
        }

        private void Instance_NewCall(object sender, NewCallEventArgs e)
        {
            NewCall(e.PrevSlotNumber, e.SlotNumber, e.Call, e.LocalConnection);
        }

        /// <summary>
        /// Handles outgoing call requests raised elsewhere. Outside transfer mode, the view first
        /// moves to the first free slot and gives up if there is none. In transfer mode, the
        /// current slot is kept so the number becomes the transfer target.
        /// </summary>
        private void Instance_OutgoingCallChanged(object sender, OutgoingCallEventArgs e)
        {
            Biz.Instance.EnsureRunningInUiThread();

            if (!TransferPressed() && !AttendantTransferPressed())
            {
                var slot = Biz.Instance.GetFirstFreeCallSlot();
                if (slot == Biz.INVALID_INDEX)
                    return;

                this.HandleCallSlotChanged(slot);
            }

            // With the SecondaryCall flag, the number is only shown in the dialer and not dialled.
            // Otherwise it is dialled, with video when the Video flag is set.
            if ((e.Options & OutgoingCallEventArgs.OptionFlags.SecondaryCall) != 0)
            {
                ShowTextInDialerBox(e.DestinationNumber);
            }
            else
                MakeOutgoingCall(e.DestinationNumber, e.DestinationType, null,
                    (e.Options & OutgoingCallEventArgs.OptionFlags.Video) != 0);
        }

        private void Instance_DropCallRequest(object sender, DropCallEventArgs e)
        {
            Biz.Instance.EnsureRunningInUiThread();

            // The connection is found by its call id string and dropped. The dialer then returns
            // to idle, refreshes and stops any ringing.
            this.DropLocalConnection(_soldeLin.ViewModel.DialPadOperationsVM.Instance.MyConnections.GetLocalConnectionByCallIdStr(e.CallIdStr));
            this.SetDialerState(DialerState.NO_CALL_NO_NUMBER, false);
            this.UpdateUI();
            this.StopRinging();
        }

        /// <summary>
        /// In either transfer mode, this button cancels the transfer. Otherwise it only clears the
        /// dialled number.
        /// </summary>
        private void btnCancelCallOperation_Click(object sender, RoutedEventArgs e)
        {
            if (this.AttendantTransferPressed() || this.TransferPressed())
            {
                this.CancelTransfer(this._currentCallSlot);
                return;
            }

            this.txtDialledNumberBox.Text = string.Empty;
        }

        #endregion

        #region IDataChanged Members

        public void Clear()
        {

            try
            {
                // Drops the view model's connections and the physical phone reference before
                // refreshing call forwarding info. A failure is logged, and the steps after it are
                // skipped.
                DialPadOperationsVM.Instance.MyConnections.Clear();
                App.PhysicalPhoneDevice = null;
                Biz.Instance.OnUpdateCallForwardingInfo();
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when clear data for dial pad");
                Log.Exception(ex);
            }
        }



        public void LoadDataFromChannel(MyPhoneClientChannelNet.PublicAPI.IMyPhoneClientChannel channel)
        {
            Biz.Instance.EnsureRunningInUiThread();
            try
            {
                // LoadingData stays true while the call forwarding info is refreshed.
                DialPadOperationsVM.Instance.LoadingData = true;

                Biz.Instance.OnUpdateCallForwardingInfo();

                DialPadOperationsVM.Instance.LoadingData = false;
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when loading data for dial pad");
                Log.Exception(ex);
            }
        }


        #endregion

        /// <summary>
        /// Runs when a local connection reports it is connected. A connection without a slot first
        /// gets one from Biz, and the model copy is updated. The view then marks it established,
        /// hides the incoming call UI and removes its ringing entry. After that it switches to the
        /// slot and shows the call options. The slot must be assigned before the last steps,
        /// because they read AllotedSlotNumber.
        /// </summary>
        private void HandleLocalConnectionConnected(LocalConnection localConn, MyPhoneLocalConnection myConnection)
        {
            Biz.Instance.EnsureRunningInUiThread();
            if (myConnection.AllotedSlotNumber == Biz.INVALID_INDEX)
            {
                Biz.Instance.NewIncomingLocalConnection(myConnection);
                DialPadOperationsVM.Instance.MyConnections.UpdateLocalConnection(localConn);
            }
            // This event informs that this local connection is set up and now in use.

            this.Established(null, myConnection);

            this.ToggleIncomingCall(false);
            // Uses the slot assigned above, so the ringing entry for that slot is the one removed.
            this.RemoveIncomingCallEntry(myConnection.AllotedSlotNumber);

            this.HandleCallSlotChanged(myConnection.AllotedSlotNumber);
            this.ToggleDialerCallOptions(true);
        }

        bool CanRecordOwnCalls()
        {
            // Any missing link in the chain (no channel or no MyInfo) gives false.
            return _soldeLin.App.Channel?.MyInfo?.AllowControlOwnRecordings == true;
        }

        /// <summary>
        /// Both conditions must hold: the server must allow control of own recordings, and the
        /// connection must carry a capability bit.
        /// </summary>
        private bool IsRecordingEnabled(MyPhoneLocalConnection lc)
        {
            var RECO = 4;
            // CallCapabilities is treated as a bit set, and the bit with value 4 must be set. For
            // example, 6 (binary 110) passes and 3 (binary 011) fails.
            var recoEnabled = (lc.CallCapabilities & RECO) == RECO;
            return CanRecordOwnCalls() && recoEnabled;
        }

        private void UpdateRecoringButtion(MyPhoneLocalConnection lc)
        {
            // Only updates the button when remote control of recording is supported. Otherwise the
            // button is left as it is.
            bool isRequestControlCallRecordingSupported = App.Channel.IsRequestControlCallRecordingSupported();

            if (isRequestControlCallRecordingSupported)
            {
                this.btnRecording.IsEnabled = this.IsRecordingEnabled(lc);
                // The style shows active recording only while recording and not paused. For
                // example, Recording true with RecordingPaused true shows the idle style.
                bool isRecording = lc.Recording && !lc.RecordingPaused;
                this.ToggleRecordingButtonStyleForLocalConnection(isRecording);
            }
        }
        #endregion
    }
}
