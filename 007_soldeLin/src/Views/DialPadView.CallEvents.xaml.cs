/*
 * Updates the dial pad when calls and lines change state. On load it subscribes handlers to the
 * business-logic singleton, the hotkey manager and the dial pad view model, and on unload it
 * removes the same handlers, so the two lists must stay paired. The call-state methods below
 * (Ringing, Established, Hold, Held, Dialing, CallEnded, CallRequestFailed) compare the affected
 * slot with the shared _currentCallSlot field. For the current slot they redraw the dialer state,
 * call options and caller info; for any other slot they mostly refresh only that slot's button.
 * Plugin call actions are routed to transfer, pickup, divert, hold, mute, DTMF and show paths.
 * When settings enable it, an external program is started at most once per call key, with the
 * caller's number and name placed into its command line.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using MyPhoneLocalConnection = _soldeLin.Model.MyPhoneLocalConnection;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Hotkey;
using _soldeLin.Views.Contacts;
using Telerik.Windows.Controls;
using VCEWindows8Agent;

namespace _soldeLin.Views
{
	public partial class DialPadView : UserControl, IDataChanged, IDeprecatedFrontend
	{
		#region framework's event handlers

		/// <summary>
		/// Any exception in the subscription block is logged and swallowed. A failure partway
		/// therefore leaves the earlier handlers attached and skips the hotkey, key-operation and
		/// UI refresh steps at the end.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			Log.Info("DialPad loaded");

			SetIconsAndBrushes();

			try
			{
				// Subscribe to business logic events
				this.headset.RegisterEvents();
				// Each subscription here has a matching removal in UserControl_Unloaded. Adding
				// one without the other leaves that handler attached after the view unloads.
				Biz.Instance.LineRegistered += new Biz.LineRegistrationEventHandler(Instance_LineRegistered);
				Biz.Instance.LineUnRegistered += new Biz.LineUnRegisteredEventHandler(Instance_LineUnRegistered);
				Biz.Instance.CallDialing += new Biz.CallEventHandler(Instance_CallDialing);
				Biz.Instance.CallEnded += new Biz.SlotChangedEventHandler(Instance_CallEnded);
				Biz.Instance.CallEstablished += new Biz.CallEventHandler(Instance_CallEstablished);
				Biz.Instance.CallHeld += new Biz.CallEventHandler(Instance_CallHeld);
				Biz.Instance.CallHold += new Biz.CallEventHandler(Instance_CallHold);
				Biz.Instance.CallRemoteAttachedDataChanged += new Biz.CallEventHandler(Instance_CallRemoteAttachedDataChanged);
				Biz.Instance.CallRequestFailed += new Biz.CallRequestFailedEventHandler(Instance_CallRequestFailed);
				Biz.Instance.CallRinging += new Biz.CallEventHandler(Instance_CallRinging);
				Biz.Instance.ConfigurationChanged += new Biz.ConfigurationChangedEventHandler(Instance_ConfigurationChanged);
				Biz.Instance.SipShutdown += new EventHandler(Instance_SipShutdown);
				Biz.Instance.AccountsConfigurationChanged += new Biz.AccountsConfigurationChangedEventHandler(Instance_AccountsConfigurationChanged);
				Biz.Instance.NewCall += new Biz.NewCallEventHandler(Instance_NewCall);
				Biz.Instance.SlotChanged += new Biz.SlotChangedEventHandler(Instance_SlotChanged);
				Biz.Instance.CallVideoOutStarted += new Biz.CallVideoWndChangedEventHandler(Instance_CallVideoOutStarted);
				Biz.Instance.CallVideoOutStopped += new Biz.CallEventHandler(Instance_CallVideoOutStopped);
				Biz.Instance.SipChatSupported += new Biz.CallEventHandler(Instance_SipChatSupported);
				Biz.Instance.OutgoingCallChanged += Instance_OutgoingCallChanged;
				Biz.Instance.DropCallRequest += Instance_DropCallRequest;
				HotkeyManager.Instance.HotkeyPressed += HotKeyManager_HotKeyPressed;
				Biz.Instance.StartPrivateConference += new Biz.StartPrivateConferenceEventHandler(Instance_StartPrivateConference);
				Biz.Instance.MyCallAction += new Biz.MyCallsActionEventHandler(Instance_MyCallAction);

				DialPadOperationsVM.Instance.PropertyChanged += DialPadOperationsVM_PropertyChanged;
				// ConferencesVM must always point at the collection whose CollectionChanged is
				// currently hooked. The property-changed handler and Unloaded both detach through
				// this field.
				ConferencesVM = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Conferences;
				ConferencesVM.Conferences.CollectionChanged += OnConferencesChanged;

				// Option to start in the presence information view
				ControlInView startUpScreen = ControlInView.DialPad;
				// A profile StartUpScreen of 1 selects the presence view. Any other value, or no
				// active profile, keeps the dial pad.
				AccountsData.ProfileInfoRow profile = Biz.Instance.GetActiveProfile();
				if (profile != null)
				{
					if (profile.StartUpScreen == 1)
						startUpScreen = ControlInView.PresenceInfo;
				}

				// when subscription of events is done, switch to the startup screen and close the loading window
				Dispatcher.BeginInvoke(new Action(() =>
					{
						// This runs later on the dispatcher, after the rest of this Loaded handler
						// has returned, including RegisterHotKey, ToggleDialPadKeyOperations and
						// UpdateUI below.
						Log.Info("Switching to starup screen");
						Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(startUpScreen));
						var window = (MainWindow)Application.Current.MainWindow;
						// The loading window is closed once and its reference cleared, so any
						// later pass through here skips it.
						if (window.LoadingWindow != null)
						{
							window.LoadingWindow.Close();
							window.LoadingWindow = null;
						}
					}));
				RegisterHotKey();
				ToggleDialPadKeyOperations();
				UpdateUI();
			}
			catch (Exception ex)
			{
				Log.Error("Error occurred when loading dial pad view");
				Log.Exception(ex);
			}
		}

		/// <summary>
		/// A change to IsVideoEnabled redraws the call operations. A change to
		/// CurrentUserProfileInfo moves the conference hook from the old profile's collection to
		/// the new one. It detaches first, so the old collection stops calling
		/// OnConferencesChanged.
		/// </summary>
		private void DialPadOperationsVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsVideoEnabled")
				ShowCallOperations();

			if (e.PropertyName == "CurrentUserProfileInfo")
			{
				ConferencesVM.Conferences.CollectionChanged -= OnConferencesChanged;
				ConferencesVM = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Conferences;
				ConferencesVM.Conferences.CollectionChanged += OnConferencesChanged;
			}
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			Log.Info("DialPad unloaded");
			// Removing a freshly built delegate works because delegates compare equal by target
			// and method, so this matches the instance added in Loaded.
			Biz.Instance.LineRegistered -= new Biz.LineRegistrationEventHandler(Instance_LineRegistered);
			Biz.Instance.LineUnRegistered -= new Biz.LineUnRegisteredEventHandler(Instance_LineUnRegistered);
			Biz.Instance.CallDialing -= new Biz.CallEventHandler(Instance_CallDialing);
			Biz.Instance.CallEnded -= new Biz.SlotChangedEventHandler(Instance_CallEnded);
			Biz.Instance.CallEstablished -= new Biz.CallEventHandler(Instance_CallEstablished);
			Biz.Instance.CallHeld -= new Biz.CallEventHandler(Instance_CallHeld);
			Biz.Instance.CallHold -= new Biz.CallEventHandler(Instance_CallHold);
			Biz.Instance.CallRemoteAttachedDataChanged -= new Biz.CallEventHandler(Instance_CallRemoteAttachedDataChanged);
			Biz.Instance.CallRequestFailed -= new Biz.CallRequestFailedEventHandler(Instance_CallRequestFailed);
			Biz.Instance.CallRinging -= new Biz.CallEventHandler(Instance_CallRinging);
			Biz.Instance.ConfigurationChanged -= new Biz.ConfigurationChangedEventHandler(Instance_ConfigurationChanged);
			Biz.Instance.SipShutdown -= new EventHandler(Instance_SipShutdown);
			Biz.Instance.AccountsConfigurationChanged -= new Biz.AccountsConfigurationChangedEventHandler(Instance_AccountsConfigurationChanged);
			Biz.Instance.NewCall -= new Biz.NewCallEventHandler(Instance_NewCall);
			Biz.Instance.SlotChanged -= new Biz.SlotChangedEventHandler(Instance_SlotChanged);
			Biz.Instance.CallVideoOutStarted -= new Biz.CallVideoWndChangedEventHandler(Instance_CallVideoOutStarted);
			Biz.Instance.CallVideoOutStopped -= new Biz.CallEventHandler(Instance_CallVideoOutStopped);
			Biz.Instance.SipChatSupported -= new Biz.CallEventHandler(Instance_SipChatSupported);
			Biz.Instance.OutgoingCallChanged -= Instance_OutgoingCallChanged;
			Biz.Instance.DropCallRequest -= Instance_DropCallRequest;
			HotkeyManager.Instance.HotkeyPressed -= HotKeyManager_HotKeyPressed;
			Biz.Instance.StartPrivateConference -= new Biz.StartPrivateConferenceEventHandler(Instance_StartPrivateConference);
			Biz.Instance.MyCallAction -= new Biz.MyCallsActionEventHandler(Instance_MyCallAction);

			DialPadOperationsVM.Instance.PropertyChanged -= DialPadOperationsVM_PropertyChanged;
			// ConferencesVM holds the collection most recently hooked, so this detaches the
			// current hook even after profile switches.
			ConferencesVM.Conferences.CollectionChanged -= OnConferencesChanged;

			// Unsubscribe from headset events
			this.headset.UnregisterEvents();
		}

		#endregion //framework's event handlers
		
		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// When the control becomes visible and a number is already typed, focus returns to the
			// number box. An empty box leaves focus unchanged.
			if ((bool)e.NewValue)
			{
				if (!String.IsNullOrEmpty(txtDialledNumberBox.Text))
					txtDialledNumberBox.SetFocusOnInput();
			}
		}

		private void MainGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{

		}

		private void TransferLocalConnection(MyPhoneLocalConnection localConnection, string number)
		{
			try
			{
				// Without CTI profiles, the transfer is silently skipped. A failure reply is shown
				// to the user, and other replies or a channel that is not authenticated produce no
				// feedback.
				if (Biz.Instance.IsProfilesUsingCTI)
				{
					var request = new MyPhone.Notifications.RequestTransferCall { IsLocal = true, LocalConnectionId = localConnection.ID, Destination = number };
					if (App.Channel != null && App.Channel.IsAuthenticated)
					{
						var response = App.Channel.Request(request) as MyPhone.Notifications.ResponseAcknowledge;
						if (response != null)
						{
							if (response.Success == false)
							{
								// The dialog body is the server's message. The title is the
								// TransferFailedForSlot resource with the connection's slot number
								// filled into its format placeholder.
								MessageBox.Show(response.Message, String.Format(TryFindResource("TransferFailedForSlot").ToString(), localConnection.AllotedSlotNumber));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors from the request or from the resource lookup are logged here and not
				// rethrown.
				Log.Error("Error occurred when transferring local connection");
				Log.Exception(ex);
			}
		}

		#region incoming call actions
		void Instance_MyCallAction(object sender, MyCallActionEventArgs e)
		{
			Biz.Instance.EnsureRunningInUiThread();
			// The connection is looked up by its call id string. Every action except Show needs
			// it, so for those actions an unknown id is ignored.
			MyPhoneLocalConnection localConnection = DialPadOperationsVM.Instance.MyConnections.GetLocalConnectionByCallIdStr(e.CallId);
			if (localConnection != null || e.ActionType == MyCallActionType.Show)
			{
				switch (e.ActionType)
				{
					case MyCallActionType.Transfer:
						// The meaning of e.Param depends on the action. It is a destination number
						// for transfer, divert and attended transfer, a bool for hold,
						// ActivateOptions flags for activate, a DTMF string for SendDTMF, and a
						// plugin view for show.
						MyCallTransfer(e.Param.ToString(), localConnection);
						break;
					case MyCallActionType.PickUp:
						RequestToServer(new MyPhone.Notifications.RequestPickupCall { LocalConnectionId = localConnection.ID }, "PickUp");
						break;
					case MyCallActionType.DivertToVoiceMail:
						IncomingCallDivert(Biz.Instance.GetSlot(localConnection));
						break;
					case MyCallActionType.Drop:
						DropLocalConnection(localConnection);
						break;
					case MyCallActionType.Divert:
						RequestToServer(new MyPhone.Notifications.RequestDivertCall { IsLocal = true, LocalConnectionId = localConnection.ID, Destination = e.Param.ToString(), vmail = false }, "Divert");
						break;
					case MyCallActionType.AttendedTransfer:
						{
							// The consultation call to the extension is dialed only when
							// InitiateAttendedTransfer returns true for this slot. Otherwise, or
							// when no slot is found, only an error is logged.
							int slot = Biz.Instance.GetSlot(localConnection);
							if (slot != Biz.INVALID_INDEX)
							{
								if (InitiateAttendedTransfer(slot))
								{
									MakeOutgoingCall(e.Param.ToString(), CallDestinationType.Extension, null);
								}
								else
								{
									Log.Error("Can't initiate arrended transfer procedure for local conneciton id " + e.CallId);
								}
							}
							else
							{
								Log.Error("Can't find slot for local connection id " + e.CallId);
							}
							break;
						}
					case MyCallActionType.CompleteTransfer:
						{
							int slot = Biz.Instance.GetSlot(localConnection);
							if (slot != Biz.INVALID_INDEX)
							{
								CompleteTransfer(slot);
							}
							else
							{
								Log.Error("Can't find slot for local connection id " + e.CallId);
							}
							break;
						}
					case MyCallActionType.CancelTransfer:
						{
							int slot = Biz.Instance.GetSlot(localConnection);
							if (slot != Biz.INVALID_INDEX)
							{
								// Cancelling uses the slot paired with this one in the attended
								// transfer. It declines that paired slot and then passes this slot
								// to HandleCallSlotChanged with the flag false. If there is no
								// pair, nothing happens.
								int heldlocalConnectionSlot = Biz.Instance.GetAttendedTransferToSlot(slot);
								if (heldlocalConnectionSlot != Biz.INVALID_INDEX)
								{
									IncomingCallDecline(heldlocalConnectionSlot);
									HandleCallSlotChanged(slot, false);
								}
							}
							else
							{
								Log.Error("Can't find slot for local connection id " + e.CallId);
							}
							break;
						}
					case MyCallActionType.Activate:
						{
							int slot = Biz.Instance.GetSlot(localConnection);
							if (slot != Biz.INVALID_INDEX)
							{
								var activateOptions = (MyPhonePlugins.ActivateOptions)e.Param;
								// ChangeCurrent is tested as a bit mask, so other option bits
								// don't affect it. Activating a different slot switches to that
								// slot. Activating the current slot answers it only while its
								// connection is ringing; otherwise nothing happens.
								bool changeCurrent = (activateOptions & MyPhonePlugins.ActivateOptions.ChangeCurrent) != 0;
								if (slot != _currentCallSlot)
								{
									HandleCallSlotChanged(slot, changeCurrent);
								}
								else
								{
									if (localConnection.State == MyPhone.Notifications.LocalConnectionState.Ringing)
									{
										IncomingCallAnswer(slot, changeCurrent);
									}
								}
							}
							else
							{
								Log.Error("Can't find slot for local connection id " + e.CallId);
							}
							break;
						}
					case MyCallActionType.Hold:
						{
							int slot = Biz.Instance.GetSlot(localConnection);
							// the call may be terminated before response is received
							if (slot == _currentCallSlot)
							{
								// Hold reuses the button click handlers, so it obeys the same
								// enabled rules as the UI. It holds when Hold is enabled and Param
								// is true, and retrieves when Retrieve is enabled and Param is
								// false.
								bool doHold = (bool)e.Param;
								if (btnHold.IsEnabled && doHold)
								{
									btnHold_Click(this, null);
								}
								else if (btnRetrieve.IsEnabled && (!doHold))
								{
									btnRetrieve_Click(this, null);
								}
							}
							break;
						}
					case MyCallActionType.Mute:
						{
							int slot = Biz.Instance.GetSlot(localConnection);
							// the call may be terminated before response is received
							if (slot == _currentCallSlot)
							{
								// Param is not read here. The action simply invokes the
								// mute/unmute button handler when that button is enabled.
								if (btnMuteOrUnmute.IsEnabled)
								{
									 btnMuteOrUnmute_Click(this, null);
								}
							}
							break;
						}
					case MyCallActionType.SendDTMF:
						{
							int slot = Biz.Instance.GetSlot(localConnection);
							// the call may be terminated before response is received
							if (slot == _currentCallSlot)
							{
								SendDTMF(e.Param.ToString());
							}
							break;
						}
					case MyCallActionType.Show:
						{
							// The plugin's view value is translated through _pluginViewToView
							// before the main window is activated and shown on that view.
							MyPhonePlugins.Views view = (MyPhonePlugins.Views)e.Param;
							App.ActivateMainWindow();
							App.GetMainWindow().ShowControlInView(_pluginViewToView[view]);
							break;
						}
				}
			}
		}

		void Instance_StartPrivateConference(object sender, PrivateConferenceMembersEventArgs e)
		{
			StartPrivateConference(e.ConferenceMembers);
		}

		#endregion

		#region DialedNumberControl - DialPad events

		private void RegisterHotKey()
		{
			// This loads the hotkey definitions. Key presses reach HotKeyManager_HotKeyPressed
			// through the subscription made earlier in Loaded.
			HotkeyManager.Instance.LoadHotkeys();
		}
		#endregion
		
		
		#region call lifetime management

		/// <summary>
		/// Closes the toast for the ending slot and cancels any attended transfer tied to that
		/// slot. It then either resets the current call display or refreshes the other slot's
		/// button. If the current call ended while a held call or a local connection remains, and
		/// the slot's last transfer destination was the conference number, it returns to existing
		/// conference participants or re-dials the conference with the saved participant list.
		/// </summary>
		private void CallEnded(int slotNumber)
		{
			Biz.Instance.EnsureRunningInUiThread();

			// The toast is closed only when it belongs to the ending slot. A toast for another
			// ringing slot stays open.
			if (this.toastWindow != null && this.toastWindow.Call.Slot == slotNumber)
			{
				if (this.toastWindow != null)
					this.toastWindow.Close();
				this.toastWindow = null;
			}
			// Check possibility of attended transfer cancellation requested by the slot
			int atSlot = Biz.Instance.CancelAttendedTransfer(slotNumber);

			// Change UI to display next active call or clean up
			if (slotNumber == _currentCallSlot)
			{
				// clean up UI channel
				if (this.IncomingCallGrid.Visibility == Visibility.Hidden) // don't clear accept/decline panel
				{
					// A hidden incoming grid means no accept/decline prompt is showing, so the
					// dialer is reset. A visible prompt is left as it is.
					ToggleDialerCallOptions(false);
					SetDialerState(DialerState.NO_CALL_NO_NUMBER);
				}

				// These read whatever is now in _currentCallSlot. A held SIP call or any local
				// connection there starts the conference restoration below.
				IVCECall call = GetCurrentCall();
				MyPhoneLocalConnection localConnection = GetCurrentLocalConnection();
				if ((call != null && call.getState() == VCEManagedCallState.HOLD) || localConnection != null)
				{
					string oldTransferDestination = Biz.Instance.GetCallSlotByNumber(slotNumber).lastTransferDestination;
					if (!String.IsNullOrEmpty(oldTransferDestination) && DialPadOperationsVM.Instance.CurrentUserProfileInfo != null)
					{
						if (oldTransferDestination == ConferenceTransferNumber)
						{
							bool conferenceParticipantsExists = false;
							// The loop scans every slot. The branch is chosen by whether the
							// current SIP call exists, not by the per-slot call, so one branch
							// applies to the whole loop. With a SIP call, each conference slot is
							// switched to and RetrieveCall is given GetCurrentCall() read right
							// after HandleCallSlotChanged. Without one, local connections whose
							// caller id is a conference are switched to.
							for (int slot = 0; slot < Biz.NUM_SLOTS; slot++)
							{
								if (call != null)
								{
									IVCECall conferenceCall = Biz.Instance.GetCallInSlot(slot);
									if (conferenceCall != null)
									{
										string otherSIPIDNumber = conferenceCall.getCallInfo().otherSIPIDNumber;
										if (IsConferenceCall(otherSIPIDNumber))
										{
											conferenceParticipantsExists = true;
											HandleCallSlotChanged(slot, false);
											Biz.Instance.RetrieveCall(GetCurrentCall());
										}
									}
								}
								else
								{
									MyPhoneLocalConnection localConnectionConf = Biz.Instance.GetLocalConnectionInSlot(slot);
									if (localConnectionConf != null)
									{
										string otherPartyCallerId = localConnectionConf.OtherPartyCallerID;
										if (IsConferenceCall(otherPartyCallerId))
										{
											conferenceParticipantsExists = true;
											HandleCallSlotChanged(slot, false);
										}
									}
								}
								
							}
							//normal user is not changing existing conference and PBX doesn't allow Cammand-Conferencing
							if (!conferenceParticipantsExists)    //restore transfer with consulation
							{
								// When no slot holds a conference participant, the participants
								// saved on the current slot are copied to a list. The old call or
								// connection is detached from its slot by setting INVALID_INDEX,
								// and then the conference number is dialed. The local-connection
								// path also requires CTI profiles and a CTI-capable phone model;
								// otherwise nothing is dialed.
								CallSlot currentSlot = Biz.Instance.GetCallSlotByNumber(_currentCallSlot);
								var participants = currentSlot.conferenceParticipants.ToList();
								if (call != null)
								{
									Biz.Instance.SetSlotForCall(call, Biz.INVALID_INDEX);
									MakeOutgoingCall(ConferenceTransferNumber, CallDestinationType.Conference, participants);
									//Reset CIPN so that next transfer doesn't attempt commander conferencing;
									Biz.Instance._resetCallSlot = false;
								}
								else if(Biz.Instance.IsProfilesUsingCTI && IsPhoneModelSupportsCTI)
								{
									Biz.Instance.SetSlotForLocalConnection(localConnection, Biz.INVALID_INDEX);
									MakeOutgoingCall(ConferenceTransferNumber, CallDestinationType.Conference, participants);
									//Reset CIPN so that next transfer doesn't attempt commander conferencing;
									Biz.Instance._resetCallSlot = false;
								}
							}
						}
					}
				}	  
				// Caller info is cleared and ringing stopped for the ended current slot, whichever
				// branch ran above.
				UpdateUserInfo(null, null);
				StopRinging();
			}
			else
			{
				// Update call state in current call if it the last to be started from current slot
				if (atSlot == _currentCallSlot)
				{
					// atSlot is the slot CancelAttendedTransfer returned for the ending slot. If
					// the current slot is now empty, the dialer is reset and the slot re-selected.
					// Otherwise its call options are recomputed.
					IVCECall call = GetCurrentCall();
					MyPhoneLocalConnection localConnection = GetCurrentLocalConnection();
					if (call == null && localConnection == null)
					{
						SetDialerState(DialerState.NO_CALL_NO_NUMBER);
						ToggleDialerCallOptions(false);
						UpdateSlotButton(_currentCallSlot);
						SetCurrentSlot(_currentCallSlot);
					}
					else
					{
						UpdateCallOptions(call, localConnection);
					}
				}
				// The ending slot's own button is refreshed whenever it was not the current slot.
				UpdateSlotButton(slotNumber);
			}
			// The entry is removed before the empty check below, so the incoming panel hides when
			// this was the last ringing call.
			RemoveIncomingCallEntry(slotNumber);

			// Update incoming panel
			if (DialPadOperationsVM.Instance.RingingCalls.Any() == false)
			{
				ToggleIncomingCall(false);
			}

			// Show silence burst message for call ending
			if (slotNumber == _currentCallSlot)
			{
				// The ended-call message needs the call to have been established. Without CTI
				// profiles, the slot's established flag and time come from Biz. With CTI, the
				// local connection in the slot supplies them, and a missing connection shows no
				// message.
				if (!Biz.Instance.IsCallIncoming(slotNumber))
				{
					ToggleDialerCallOptions(false);
				}
				//if a call is failed to establish, no show
				if (!Biz.Instance.IsProfilesUsingCTI)
				{
					if (Biz.Instance.WasCallEstablished(slotNumber))
					{
						SetBurstStatus(Messages.GetMessageForEndedCall(Biz.Instance.GetCallEstablishedTime(slotNumber)), BURST_SHORT);
					}
				}
				else
				{
					MyPhoneLocalConnection localConnection = Biz.Instance.GetLocalConnectionInSlot(slotNumber);
					if (localConnection != null  && localConnection.WasCallEstablished)
					{
						SetBurstStatus(Messages.GetMessageForEndedCall(localConnection.CallEstablishedTime), BURST_SHORT );
					}
				}
			}
		   
			// If there are incoming calls upon busy--> appear incoming accept/decline calls if overruling current call
			if (Biz.Instance.IsCallIncoming(slotNumber) && slotNumber == _currentCallSlot)
			{
				// This runs when the ended current slot still reports an incoming call. It turns
				// off the dialer, the incoming panel and the call options.
				SetDialerState(DialerState.NO_CALL_NO_NUMBER);
				ToggleIncomingCall(false);
				ToggleDialerCallOptions(false);
			}
	
			// Turn on / off display and system are required
			CheckPowerControl();

			// reset the frontend state when no line is busy
			if (!IsAnyUILineBusy())
			{
				// Once no line is busy, the frontend state returns to Initial. The check avoids
				// assigning an unchanged value.
				if (this.MyFrontendState != MyFrontendState.Initial)
					this.MyFrontendState = MyFrontendState.Initial;
			}
		}

		private void SlotChanged(int slotnumber)
		{
			// This only stores the slot number; nothing is redrawn here.
			_currentCallSlot = slotnumber;
		}

		string getSlotName(int callSlot)
		{
			// Slots are zero-based and names are one-based: slot 0 gives "line1" and slot 2 gives
			// "line3".
			return "line" + (callSlot + 1).ToString();
		}
		#endregion //call lifetime management


		#region visual feedback

		private void SetBurstStatus(string message, int milliSeconds)
		{
			// The message stays in the status line for milliSeconds, then ClearBurstStatus runs
			// from a task queued under _burstMessageTag. message must not be null, because Trim is
			// called on it.
			Biz.Instance.EnsureRunningInUiThread();

			if (!String.IsNullOrEmpty(message.Trim()))
			{
				this.StatusControl.LineStatus = message;
				_showingBurstMessage = true;
				// Cancelling earlier tasks with the same tag first means a new burst restarts the
				// timer instead of being cut short by an older one.
				Biz.Instance.CancelDelayedTasks(_burstMessageTag);
				Biz.Instance.EnqueueTaskDelayed(milliSeconds, _burstMessageTag, () => ClearBurstStatus());
			}
			else
				ClearBurstStatus();
		}

		private void ClearBurstStatus()
		{
			// This runs from the delayed task or directly for a blank message. The flag is reset
			// before the status line is rebuilt.
			_showingBurstMessage = false;
			UpdateLineStatusMessage();
		}

		#region Request Failed

		private void CallRequestFailed(int slotNumber, int type, int code)
		{
			Biz.Instance.EnsureRunningInUiThread();

			// Handling depends on the request type. A failed make-call resets the current slot's
			// dialer. On another slot it matters only when that slot is the attended transfer
			// target of the current slot; then the current call's options are recomputed, or the
			// dialer is reset if no call remains.
			UpdateSlotButton(slotNumber);

			switch ((VCERequestType)type)
			{
				case VCERequestType.REQ_MAKE_CALL:
					if (slotNumber == _currentCallSlot)
					{
						ToggleDialerCallOptions(false);
						UpdateUserInfo();
						SetDialerState(DialerState.NO_CALL_NO_NUMBER);
						StopRinging();
					}
					else
					{
						// Change call action buttons state if attendant transfer is in progress
						if (Biz.Instance.GetAttendedTransferToSlot(slotNumber) == _currentCallSlot)
						{
							IVCECall call = GetCurrentCall();
							if (call == null)
							{
								SetDialerState(DialerState.NO_CALL_NO_NUMBER);
								UpdateSlotButton(_currentCallSlot);
								SetCurrentSlot(_currentCallSlot);
							}
							else
							{
								UpdateCallOptions(call, null);
							}
						}
					}
					break;
				case VCERequestType.REQ_TRANSFER:
					if (slotNumber == _currentCallSlot)
					{
						ToggleDialerCallOptions(false);
					}
					EventManager.Instance.WriteToOutput("UI " + getSlotName(slotNumber) + ": failed to transfer call, retrieving...");
					break;
				default:
					EventManager.Instance.WriteToOutput("UI " + getSlotName(slotNumber) + ": request failed: type = " + type.ToString() + ", code = " + code.ToString());
					break;
			}

			// Update status line
			if ((slotNumber == _currentCallSlot) && ((VCERequestType)type != VCERequestType.REQ_DROP))
			{
				SetBurstStatus(Messages.GetMessageForFailedRequest(type, code, String.Empty), BURST_SHORT);
			}

			else
				UpdateLineStatusMessage();

			// A failed hold ends the transfer that depended on it. On the current slot, a pressed
			// transfer is cancelled. On the attended transfer partner slot, the burst is shown and
			// the transfer cancelled.
			if ((VCERequestType)type == VCERequestType.REQ_HOLD)
			{
				if (slotNumber == _currentCallSlot)
				{
					// if we can't transfer, automatically cancel the transfer
					if (TransferPressed())
						CancelTransfer(_currentCallSlot);
				}
				else if (AttendantTransferPressed())
				{
					if (slotNumber == Biz.Instance.GetAttendedTransferToSlot(_currentCallSlot))
					{// avoid sending multiple BYE, which causes a registration error 442
						SetBurstStatus(Messages.GetMessageForFailedRequest(type, code, String.Empty), BURST_SHORT);
						CancelTransfer(_currentCallSlot);
					}

				}
			}
		}

		#endregion //Request Failed

		/// <summary>
		/// Runs an external program and passes information about the call.
		/// </summary>
		private async void RunExternalProgram(MyPhoneLocalConnection localConnection, IVCECall call)
		{
		    // The caller starts this async void method without waiting. Errors after the await are
		    // caught here and logged with the executable path. An empty parameter template starts
		    // the executable with empty arguments and no substitution.
		    string strExecutable = string.Empty;
			try
			{
				strExecutable = GlobalSettings.LaunchApplicationExecutablePath;

				if (!String.IsNullOrEmpty(strExecutable))
				{
					var prms = GlobalSettings.LaunchApplicationParameters;
					if (!String.IsNullOrEmpty(prms))
					{
						var otherPartyCallerId = String.Empty;
						var otherPartyDisplayName = String.Empty;
						if (localConnection != null)
						{
							otherPartyCallerId = localConnection.OtherPartyCallerID;
							otherPartyDisplayName = localConnection.OtherPartyDisplayName;

							// The lookup is awaited, so the rest of this method, including
							// Process.Start, resumes later, after Ringing or Established has
							// already returned.
							var localContact = await GetPhoneBookContactMatch(localConnection.OtherPartyCallerID);
							if (localContact != null)
							{
								// For example, display name "Front Desk" and contact full name
								// "Support Line" give "Front Desk Support Line". An empty name
								// with no contact falls back to the caller id.
								otherPartyDisplayName = otherPartyDisplayName + " " + localContact.FullName;
							}

							otherPartyDisplayName = otherPartyDisplayName.Trim();
							if (string.IsNullOrEmpty(otherPartyDisplayName))
							{
								otherPartyDisplayName += localConnection.OtherPartyCallerID;
							}
						}
						// When both a connection and a SIP call are given, the call info wins and
						// the phone-book name is discarded.
						if (call != null && call.getCallInfo() != null)
						{
							var callInfo = call.getCallInfo();
							otherPartyCallerId = callInfo.otherSIPIDNumber;
							otherPartyDisplayName = callInfo.otherSIPIDDisplayName;
						}

						prms = ReplaceArgument(prms, "%CallerNumber%", otherPartyCallerId);
						prms = ReplaceArgument(prms, "%CallerDisplayName%", otherPartyDisplayName);
					}
					Process.Start(strExecutable, prms);
				}
			}
			catch (Exception ex)
			{
				Log.Error("Error occurred when launching external application : " + strExecutable);
				Log.Exception(ex);
			}
		}

		private static string RemoveQuotes(string value)
		{
			// Every double quote is stripped, so a caller value can't open or close a quoted
			// region in the command line. A null value stays null.
			return value == null ? null : value.Replace("\"", String.Empty);
		}

		/// <summary>
		/// Substitutes a placeholder in a command line so that the value always stays a single argument.
		/// </summary>
		private static string ReplaceArgument(string template, string placeholder, string value)
		{
			// The template is walked once, and inQuotes toggles on each template quote character.
			// Inserted values don't affect inQuotes because they are appended whole. An empty
			// value drops the placeholder entirely. Outside quotes, the value is wrapped in
			// quotes: "-n %CallerNumber%" with "555 1" becomes -n "555 1". Inside quotes it is
			// inserted as-is.
			var text = RemoveQuotes(value) ?? String.Empty;
			var result = new StringBuilder();
			bool inQuotes = false;
			int i = 0;
			while (i < template.Length)
			{
				// The ordinal compare matches only when the whole placeholder starts at i. Near
				// the end of the template the shorter remainder never matches.
				if (String.Compare(template, i, placeholder, 0, placeholder.Length, StringComparison.Ordinal) == 0)
				{
					i += placeholder.Length;
					if (text.Length > 0)
					{
						if (inQuotes)
						{
							// Trailing backslashes are doubled only when the next template
							// character is the closing quote they would otherwise escape.
							bool beforeQuote = i < template.Length && template[i] == '"';
							result.Append(beforeQuote ? DoubleTrailingBackslashes(text) : text);
						}
						else
						{
							result.Append('"').Append(DoubleTrailingBackslashes(text)).Append('"');
						}
					}
					continue;
				}
				if (template[i] == '"')
					inQuotes = !inQuotes;
				result.Append(template[i]);
				i++;
			}
			return result.ToString();
		}

		private static string DoubleTrailingBackslashes(string text)
		{
			// Windows command-line parsing halves a run of backslashes before a quote. Doubling
			// the trailing run, so C:\dir\ becomes C:\dir\\, keeps the following quote as a
			// closing quote.
			int count = 0;
			while (count < text.Length && text[text.Length - 1 - count] == '\\')
				count++;
			return text + new string('\\', count);
		}

		private void Ringing(IVCECall call, MyPhoneLocalConnection localConnection = null)
		{
			Biz.Instance.EnsureRunningInUiThread();
			if (IsCallCurrent(call) || IsLocalConnectionCurrent(localConnection))
			{
				// The program is launched on ringing only for incoming slots when the notify
				// setting is 0. The key is the connection id in invariant culture, the same key
				// Established uses for connections, so one connection starts the program once.
				if (localConnection != null && GlobalSettings != null && GlobalSettings.LaunchExternalApplication && GlobalSettings.LaunchApplicationNotifyWhen == 0)	// 0 = When ringing is indicated.
				{
					CallSlot callSlot = Biz.Instance.GetCallSlotByNumber(localConnection.AllotedSlotNumber);
					if (callSlot != null && callSlot.isIncoming)
					{
						var callKey = localConnection.ID.ToString(CultureInfo.InvariantCulture);
						if (_launchedExternalApplicationCallIds.Add(callKey))
						{
							// An external application has not already been launched for this call so now we launch it.
							RunExternalProgram(localConnection, call);
						}
						
					}
				}

				// The display updates only for the current call or connection, after any launch.
				UpdateUserInfo(call, localConnection);
				SetDialerState(DialerState.RINGING);
				UpdateCallOptions(call, localConnection);
			}
		}

		private void WaitingForNewParty(MyPhoneLocalConnection localConnection)
		{
			Biz.Instance.EnsureRunningInUiThread();
			// A null connection is ignored. Otherwise the new-party slot is set even when the
			// connection is not current, and the display changes only for the current one.
			if (localConnection != null)
			{
				Biz.Instance.SetSlotForLocalConnectionNewParty(localConnection);
				if (IsLocalConnectionCurrent(localConnection))
				{
					UpdateUserInfo(null, localConnection);
					SetDialerState(DialerState.WAITINGFORNEWPARTY);
					UpdateCallOptions(null, localConnection);
				}
			}
		}

		private void Hold(IVCECall call)
		{
			Biz.Instance.EnsureRunningInUiThread();
			// Every path dereferences call, so a non-null call is required.
			if (IsCallCurrent(call))
			{
				if (TransferPressed())
				{
					// Transfer cancellation will be done in a confirmed event handler because of unknown failure reason.
					_transferHoldSucceeded = true;
					// During a transfer, the dialer state is re-applied unchanged and
					// _transferHoldSucceeded records that the hold went through.
					SetDialerState(_dialerState);
				}
				else
				{
					SetDialerState(DialerState.HOLD);
					UpdateCallOptions(call, null);
				}
			}
			else
			{
				int slot = call.getCallSlot();
				UpdateSlotButton(slot);
				// For a non-current call, the current call's options are recomputed only when the
				// held call is the attended transfer partner of the current slot.
				if (slot == Biz.Instance.GetAttendedTransferToSlot(_currentCallSlot))
				{
					UpdateCallOptions(GetCurrentCall(), null);
				}
			}

			// Raise this Hold event, because other plugins may be interested in it
			PluginLoader.callHandler.OnCallHold(true, call.getTag3CX());
		}

		private void Held(IVCECall call)
		{
			Biz.Instance.EnsureRunningInUiThread();
			// Only the current call's display changes. Held calls on other slots are not redrawn
			// here.
			if (IsCallCurrent(call))
			{
				SetDialerState(DialerState.HELD);
				UpdateCallOptions(call, null);
			}
		}

		private void Established(IVCECall call, MyPhoneLocalConnection localConnection = null)
		{
			Biz.Instance.EnsureRunningInUiThread();
			// The connection check with notify setting 1 runs whether or not the connection is
			// current, and uses the same id key as Ringing.
			if (localConnection != null && GlobalSettings != null && GlobalSettings.LaunchExternalApplication && GlobalSettings.LaunchApplicationNotifyWhen == 1)	// 1 = When established is indicated.
			{
				CallSlot callSlot = Biz.Instance.GetCallSlotByNumber(localConnection.AllotedSlotNumber);
				if (callSlot != null && callSlot.isIncoming)
				{
					var callKey = localConnection.ID.ToString(CultureInfo.InvariantCulture);
					if (_launchedExternalApplicationCallIds.Add(callKey))
					{
						// An external application has not already been launched for this call so now we launch it.
						RunExternalProgram(localConnection, call);
					}
				}
			}
			if (IsCallCurrent(call) || IsLocalConnectionCurrent(localConnection))
			{
				if(call != null && GlobalSettings != null && GlobalSettings.LaunchExternalApplication && GlobalSettings.LaunchApplicationNotifyWhen == 1)
				{
					VCECallInfo callInfo = call.getCallInfo();
					if (callInfo != null && callInfo.bInbound)
					{
						// The SIP-call key is the slot number followed by the remote number; slot
						// 2 with number 100 gives "2100".
						var callKey = call.getCallSlot().ToString() + callInfo.otherSIPIDNumber;
						if (_launchedExternalApplicationCallIds.Add(callKey))
						{
							// An external application has not already been launched for this call so now we launch it.
							RunExternalProgram(localConnection, call);
						}
					}
				}

				UpdateUserInfo(call, localConnection);
				SetDialerState(DialerState.ESTABLISHED, IsConferenceCall());
				UpdateCallOptions(call, localConnection);
				ToggleDialerCallOptions(true);
				StopRinging();

				if (toastWindow != null)
				{
					// The slot comes from the SIP call when present, otherwise from the local
					// connection, and only a toast for that slot is closed.
					var cslot = call != null ? call.getCallSlot() : localConnection.AllotedSlotNumber;
					if (toastWindow.Call.Slot == cslot)
					{
						if (this.toastWindow != null)
							this.toastWindow.Close();
						this.toastWindow = null;

						if (ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow.StealFocusOnIncomingCall)
						{
							App.ActivateMainWindow();
						}
					}
				}
			}
			// Raise this Hold event, because other plugins may be interested in it
			if (call != null)
			{
				// false tells plugins the call is no longer on hold. Only SIP calls report this;
				// local connections do not.
				PluginLoader.callHandler.OnCallHold(false, call.getTag3CX());
			}
		}

		private void CheckPowerControl()
		{
			// The display and system stay required only while Biz reports any active call or local
			// connection.
			PowerControl.SetDisplayAndSystemRequired(Biz.Instance.HasActiveCallsOrLocalConnections());
		}

		private void Dialing(IVCECall call, MyPhoneLocalConnection localConnection = null)
		{
			// Caller info changes only for the current call or connection. The slot buttons for
			// both the call and the connection are refreshed regardless.
			if (IsCallCurrent(call) || IsLocalConnectionCurrent(localConnection))
			{
				UpdateUserInfo(call, localConnection);
			}
			if (call != null)
			{
				UpdateSlotButton(call.getCallSlot());
			}
			if (localConnection != null)
			{
				UpdateSlotButton(localConnection.AllotedSlotNumber);
			}
			CheckPowerControl();
		}

		private void CallRemoteAttachedDataChanged(IVCECall call)
		{
			// For the current call, caller info and options are rebuilt, pairing the call with the
			// current slot's local connection.
			if (IsCallCurrent(call))
			{
				UpdateUserInfo(call);
				UpdateCallOptions(call, GetCurrentLocalConnection());
			}
		}
		#endregion //call action handlers
	}
}
