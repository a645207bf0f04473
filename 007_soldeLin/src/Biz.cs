/*
 * Coordinates the softphone's calls and SIP lines as a process-wide singleton that the UI reaches
 * through Instance. It keeps a fixed set of NUM_SLOTS call slots. Each slot holds either an engine
 * call (SIP mode) or a local connection (CTI mode), plus an index into the list of lines built
 * from the active account profiles. Engine callbacks such as newCall, registered, established and
 * ended update slot state, mostly under _lockObject, and are republished as events for the view
 * models. Provisioning paths (an email config file, reprovisioning URLs and network discovery)
 * copy a parsed Profile into account rows before lines are rebuilt. Most entry points expect the
 * dispatcher thread, and a reinitialisation must run FreeSIPResources before Init.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Linq;
using _obdeLix;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using VCEWindows8Agent;
using _soldeLin.Model;

namespace _soldeLin
{
	public class Biz : IBiz
	{
		/// <summary>
		/// Shared "none" marker for slot numbers, line indexes and attended-transfer links; every
		/// slot accessor tests for it before indexing _callSlots.
		/// </summary>
		public const int INVALID_INDEX = -1;
		/// <summary>
		/// Serves as both the first slot number and the default line index; the CTI checks read
		/// slot 0 only.
		/// </summary>
		private const int LOCAL_LINE_INDEX = 0;
		/// <summary>
		/// The constructor and FreeSIPResources each create exactly this many slots, so valid slot
		/// numbers run from 0 to 4.
		/// </summary>
		public const int NUM_SLOTS = 5;
		/// <summary>
		/// Delay in milliseconds before needReprovision falls back to a full Reinit, unless a timer
		/// tagged _reinitTimerTag is cancelled first.
		/// </summary>
		private const int RECONNECT_TIMEOUT = 30000;
		/// <summary>
		/// Subfolder under the roaming application-data folder that GetApplicationConfigDir
		/// returns.
		/// </summary>
		private const string ConfigurationFolderName = "BRIVOLIAPhone for Windows";

		/// <summary>
		/// Selected slot; SetCurrentSlot and newCall change it, and AnswerCall only answers a call
		/// that sits in this slot.
		/// </summary>
		public int _currentSlot;
		/// <summary>
		/// Environment.TickCount taken when a slot holding an outgoing or answered call is cleared;
		/// GetLastCallOperationTicks falls back to it.
		/// </summary>
		private int _lastCallOpTicks;
		/// <summary>
		/// Guards slot changes made by call operations and engine callbacks; several readers, such
		/// as the Has... checks, read slots without it.
		/// </summary>
		private readonly object _lockObject;
		private readonly Provisioning _autoProvisioning;
		private volatile bool _explicitLogoutRequest;
		private readonly IResourceLoader _resourceLoader;
		private readonly List<CallSlot> _callSlots = new List<CallSlot>(NUM_SLOTS);
		/// <summary>
		/// Lines are kept in the same order as their profile rows, and slots refer to them by
		/// position. Every insert or removal must therefore shift each slot's lineIdx, as
		/// ProfileDeleted and ReregisterLine do.
		/// </summary>
		private readonly List<IVCELine> _lines = new List<IVCELine>();
		/// <summary>
		/// Reference-compared tag that marks the delayed Reinit timer so it can be cancelled on its
		/// own.
		/// </summary>
		private readonly object _reinitTimerTag = new object();
		/// <summary>
		/// Starts true and is set by Init from the active profile; many methods branch on it
		/// between local connections and engine calls.
		/// </summary>
		private volatile bool _isProfilesUsingCTI = true;
		/// <summary>
		/// ended clears the slot only while this is true and then sets it back to true, so setting
		/// it false keeps a slot's state through one ended callback.
		/// </summary>
		public volatile bool _resetCallSlot = true;
		/// <summary>
		/// URI taken from between angle brackets at the last registration and cleared on
		/// unregistration; IsMyLocalConnection compares against it.
		/// </summary>
		private string _registeredContact = string.Empty;
		/// <summary>
		/// Pending one-shot timers from EnqueueTaskDelayed. A timer runs its delegate only if it is
		/// still in this set, so removing it cancels the task.
		/// </summary>
		private readonly HashSet<DispatcherTimer> _activeTimers = new HashSet<DispatcherTimer>();

		/// <summary>
		/// Built when the type is first used, which needs Application.Current to exist by then.
		/// </summary>
		private static readonly Biz _instance = new Biz(new ResourceLoader(Application.Current));

		public static string GetApplicationConfigDir()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ConfigurationFolderName);
		}

		/// <summary>
		/// Creates the full set of slots up front so any slot number below NUM_SLOTS can be indexed
		/// straight away.
		/// </summary>
		private Biz(IResourceLoader resourceLoader)
		{
			_resourceLoader = resourceLoader;
			this._lockObject = new object();
			for (var i = 0; i < NUM_SLOTS; i++)
			{
				this._callSlots.Add(new CallSlot(_resourceLoader));

			}
			this._autoProvisioning = new Provisioning();
			// Reports the platform plus the client version as the model string used in
			// provisioning requests.
			this._autoProvisioning.UaProfileModel = "Windows " + VersionHelper.GetClientVersion();
            
			// The server-found handler is empty, so only the URL-ready notification leads to any
			// action.
			this._autoProvisioning.OnProvisionServerFound += this._provisioningTest_OnProvisionServerFound;
			this._autoProvisioning.OnProvisionURLReady += this._provisioningTest_OnProvisionURLReady;
		}

		public static Biz Instance
		{
			get
			{
				return _instance;
			}
		}


		public event EventHandler ProfileCTIModeChanged;

		private void OnProfileCTIModeChanged()
		{
			// Like the other On... raisers, this calls the handlers synchronously on the caller's
			// thread and does nothing when none are attached.
			if (ProfileCTIModeChanged != null)
			{
				ProfileCTIModeChanged(this, null);
			}
		}

		public event LineRegistrationEventHandler LineRegistered;

		private void OnLineRegistered(LineRegistrationEventArgs e)
		{
			if (LineRegistered != null)
			{
				LineRegistered(this, e);
			}
		}

		public event LineUnRegisteredEventHandler LineUnRegistered;

		private void OnLineUnRegistered(LineUnregisteredEventArgs e)
		{
			if (LineUnRegistered != null)
			{
				LineUnRegistered(this, e);
			}
		}

		public event EventHandler<TunnelStatusChangedEventArgs> TunnelStatusChanged;

		/// <summary>
		/// A tunnel bridge changed state (TunnelCallBack, on the UI thread); the bridge ID is the
		/// slot number the event carries.
		/// </summary>
		public void OnTunnelState(int bridgeId, int status)
		{
			Log.Info("Tunnel {0} state {1}", bridgeId, status);
			if (TunnelStatusChanged != null)
			{
				TunnelStatusChanged(this, new TunnelStatusChangedEventArgs(bridgeId));
			}
		}
        
		public event NewCallEventHandler NewCall;

		private void OnNewCall(NewCallEventArgs e)
		{
			if (NewCall != null)
			{
				NewCall(this, e);
			}
		}

		public event CallEventHandler CallDialing;

		private void OnCallDialing(CallEventArgs e)
		{
			if (CallDialing != null)
			{
				CallDialing(this, e);
			}
		}

		public event CallEventHandler CallRinging;

		private void OnCallRinging(CallEventArgs e)
		{
			if (CallRinging != null)
			{
				CallRinging(this, e);
			}
		}

		public event CallEventHandler CallEstablished;

		private void OnCallEstablished(CallEventArgs e)
		{
			if (CallEstablished != null)
			{
				CallEstablished(this, e);
			}
		}

		public event CallEventHandler CallHold;

		private void OnCallHold(CallEventArgs e)
		{
			if (CallHold != null)
			{
				CallHold(this, e);
			}
		}

		public event CallEventHandler CallHeld;

		private void OnCallHeld(CallEventArgs e)
		{
			if (CallHeld != null)
			{
				CallHeld(this, e);
			}
		}

		public event SlotChangedEventHandler CallEnded;

		private void OnCallEnded(SlotChangedEventArgs e)
		{
			if (CallEnded != null)
			{
				CallEnded(this, e);
			}
		}

		public event CallRequestFailedEventHandler CallRequestFailed;

		private void OnCallRequestFailed(CallRequestFailedEventArgs e)
		{
			if (CallRequestFailed != null)
			{
				CallRequestFailed(this, e);
			}
		}

		public event CallEventHandler CallRemoteAttachedDataChanged;

		private void OnCallRemoteAttachedDataChanged(CallEventArgs e)
		{
			if (CallRemoteAttachedDataChanged != null)
			{
				CallRemoteAttachedDataChanged(this, e);
			}
		}

		public event CallMessageArrivedEventHandler CallMessageArrived;

		private void OnCallMessageArrived(CallMessageArrivedEventArgs e)
		{
			if (CallMessageArrived != null)
			{
				CallMessageArrived(this, e);
			}
		}

		public event CallVideoWndChangedEventHandler CallVideoOutStarted;

		private void OnCallVideoOutStarted(CallVideoWndChangedEventArgs e)
		{
			if (CallVideoOutStarted != null)
			{
				CallVideoOutStarted(this, e);
			}
		}

		public event CallEventHandler CallVideoOutStopped;

		private void OnCallVideoOutStopped(CallEventArgs e)
		{
			if (CallVideoOutStopped != null)
			{
				CallVideoOutStopped(this, e);
			}
		}

		public event CallEventHandler SipChatSupported;

		private void OnSipChatSupported(CallEventArgs e)
		{
			if (SipChatSupported != null)
			{
				SipChatSupported(this, e);
			}
		}

		public event SlotChangedEventHandler SlotChanged;

		private void OnSlotChanged(SlotChangedEventArgs e)
		{
			if (SlotChanged != null)
			{
				SlotChanged(this, e);
			}
		}

		public event ConfigurationChangedEventHandler ConfigurationChanged;

		private void OnConfigurationChanged()
		{
			if (ConfigurationChanged != null)
			{
				ConfigurationChanged(this);
			}
		}

		public event EventHandler SipShutdown;

		private void OnSipShutdown()
		{
			if (SipShutdown != null)
			{
				SipShutdown(this, null);
			}
		}

		public event AccountsConfigurationChangedEventHandler AccountsConfigurationChanged;

		public void OnAccountsConfigurationChanged()
		{
			if (AccountsConfigurationChanged != null)
			{
				AccountsConfigurationChanged(this);
			}
		}

		public event MWIChangedEventHandler MWIChanged;

		public void OnMWIChanged(MessageWaitingIndicatorEventArgs e)
		{
			if (MWIChanged != null)
			{
				MWIChanged(this, e);
			}
		}

		public event ShowControlInViewEventHandler ControlInViewChanged;

		public void OnControlInViewChanged(ControlInViewEventArgs e)
		{
			// The thread check only logs, so the event is still raised on whatever thread called.
			this.EnsureRunningInUiThread();

			if (ControlInViewChanged != null)
			{
				ControlInViewChanged(this, e);
			}
		}

		public event ShowPresenceInfoOptionsEventHandler PresenceInfoOperationChanged;

		public void OnPresenceInfoOperationChanged(PresenceInfoEventArgs e)
		{
			if (PresenceInfoOperationChanged != null)
			{
				PresenceInfoOperationChanged(this, e);
			}
		}

		public event ShowContactInfoOptionsEventHandler ContactInfoOperationChanged;

		public void OnContactInfoOperationChanged(ContactInfoEventArgs e)
		{
			if (ContactInfoOperationChanged != null)
			{
				ContactInfoOperationChanged(this, e);
			}
		}

		public event ShowVoiceMailInfoOptionsEventHandler VoiceMailInfoOperationChanged;

		public void OnVoiceMailInfoOperationChanged(VoiceMailInfoEventargs e)
		{
			if (VoiceMailInfoOperationChanged != null)
			{
				VoiceMailInfoOperationChanged(this, e);
			}
		}

		public event ShowCallHistoryInfoOptionsEventHandler CallHistoryOperationChanged;

		public void OnCallHistoryOperationChanged(CallHistoryEventArgs e)
		{
			if (CallHistoryOperationChanged != null)
			{
				CallHistoryOperationChanged(this, e);
			}
		}

		public event EditContactInfoOptionsEventHandler EditContactInfoOperationChanged;

		public void OnEditContactInfoOperationChanged(ContactInfoEventArgs e)
		{
			if (EditContactInfoOperationChanged != null)
			{
				EditContactInfoOperationChanged(this, e);
			}
		}


		public event OutgoingCallEventHandler OutgoingCallChanged;

		public void OnOutgoingCallChanged(OutgoingCallEventArgs e)
		{
			// Suppressed while a CTI call on slot 0 is established and no transfer is running.
			if(this.IsCTIEstablishedNotInTransfer)
				return;

			if (OutgoingCallChanged != null)
			{
				// Runs the handlers directly on the UI thread. Otherwise it queues them with
				// BeginInvoke, so they run later and this method returns first.
				if (Application.Current.CheckAccess())
				{
					OutgoingCallChanged(this, e);
				}
				else
				{
					Application.Current.Dispatcher.BeginInvoke(OutgoingCallChanged, this, e);
				}
			}
		}

		public event DropCallEventHandler DropCallRequest;

		public void OnDropCallRequest(DropCallEventArgs e)
		{
			if (DropCallRequest != null)
			{
				if (Application.Current.CheckAccess())
				{
					DropCallRequest(this, e);
				}
				else
				{
					Application.Current.Dispatcher.BeginInvoke(DropCallRequest, this, e);
				}
			}
		}


		public event RequestMyPhoneLoginEventHandler RequestMyPhoneLogin;

		public void OnRequestMyPhoneLogin()
		{
			if (RequestMyPhoneLogin != null)
			{
				RequestMyPhoneLogin(this);
			}
		}

		public event PresenceInfoChangedEventHandler PresenceInfoChanged;

		public void OnPresenceInfoChanged(PresenceInfoChangedEventArgs e)
		{
			if (PresenceInfoChanged != null)
			{
				PresenceInfoChanged(this, e);
			}
		}

		public event StartPrivateConferenceEventHandler StartPrivateConference;

		public void OnStartPrivateConference(PrivateConferenceMembersEventArgs e)
		{
			this.EnsureRunningInUiThread();

			if (StartPrivateConference != null)
			{
				StartPrivateConference(this, e);
			}
		}

		public event StartChatEventHandler StartChat;

		public void OnStartChat(ChatParticipantEventArgs e)
		{
			if (StartChat != null)
			{
				StartChat(this, e);
			}
		}


		public event StartGroupChatEventHandler StartGroupChat;

		public void OnStartGroupChat(GroupChatParticipantEventArgs e)
		{
			if (StartGroupChat != null)
			{
				StartGroupChat(this, e);
			}
		}

		public event MyCallsActionEventHandler MyCallAction;

		public void OnMyCallAction(MyCallActionEventArgs e)
		{
			if (MyCallAction != null)
			{
				if (Application.Current.CheckAccess())
				{
					MyCallAction(this, e);
				}
				else
				{
					Application.Current.Dispatcher.BeginInvoke(MyCallAction, this, e);
				}
			}
		}

		public event ChatBlockedExtensionsChangedEventHandler ChatBlockedExtensionsChanged;

		public void OnChatBlockedExtensionsChanged(string ChatBlockedExtensions)
		{
			if (ChatBlockedExtensionsChanged != null)
			{
				ChatBlockedExtensionsChanged(this, ChatBlockedExtensions);
			}
		}

		public event ChatStatusChangedEventHandler ChatStatusChanged;

		public void OnChatStatusChanged(ChatStatusEventArgs e)
		{
			if (ChatStatusChanged != null)
			{
				ChatStatusChanged(this, e);
			}
		}


		public event UpdateCallForwardingEventHandler UpdateCallForwardingInfo;

		public void OnUpdateCallForwardingInfo()
		{
			if (UpdateCallForwardingInfo != null)
			{
				UpdateCallForwardingInfo(this);
				return;
			}
		}

		/// <summary>
		/// Shows the participants list when there is more than one active conference, more than two
		/// participants in any active conference, or any active public one. Otherwise it creates a
		/// fresh active private conference, binds it to the participant view and moves focus to its
		/// input.
		/// </summary>
		public void GoToConferencesView()
		{
			var conferenceListVM = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Conferences;
			if (conferenceListVM.HasMoreThanOneActiveConference || conferenceListVM.HasMoreThanTwoParticipantsInAnyActiveConference || conferenceListVM.Conferences.Any(c => c.IsActive && !c.IsPrivate))
			{
				OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.PrivateConferenceParticipants));
				return;
			}

			var conf = new ConferenceInfo();
			conf.IsActive = true;
			conf.IsPrivate = true;
			conf.DetailedConferenceInfo = new DetailedConferenceInfoVM();
			var view = ConferenceAPI.GetConferenceParticipantView();
			if (view != null)
			{
				view.SetModel(conf, conf.DetailedConferenceInfo, true);
			}
			if (view != null)
			{
				view.Box2.SetFocusOnInput();
			}
			OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferenceParticipant));
		}

		public bool IsProfilesUsingCTI
		{
			get
			{
				return _isProfilesUsingCTI;
			}
			set
			{
				// The change event fires only on a real change, so setting the same value twice
				// raises it once.
				if (value == _isProfilesUsingCTI)
					return;

				_isProfilesUsingCTI = value;
				OnProfileCTIModeChanged();
			}
		}
		public bool IsPhoneModelSupportsCTI
		{
			get
			{
				// True only when a physical phone device is attached and its model is supported.
				return App.PhysicalPhoneDevice != null && App.PhysicalPhoneDevice.IsModelSupported;
			}
		}

		public bool IsExplicitLogoutRequest
		{
			get
			{
				return _explicitLogoutRequest;
			}
			set
			{
				_explicitLogoutRequest = value;
			}
		}

		public bool IsInCall
		{
			get
			{
				bool isInCall;
				lock (_lockObject)
				{
					// Counts any slot holding a call or a connection whatever its state, including
					// dropped or ended ones that have not been cleared yet.
					isInCall =
						_callSlots.Any(
							slot => slot.call != null || slot.localConnection != null);
					
				}
				return isInCall;
			}
		}

		public bool IsCTIEstablishedNotInTransfer
		{
			get
			{
				// Looks only at slot 0, because CTI mode tracks the desk phone's call there.
				return this.IsProfilesUsingCTI && this.GetCallSlotByNumber(LOCAL_LINE_INDEX).IsCallEstablished && !this.IsInTransfer;
			}
		}

		public bool IsCTIEstablished
		{
			get
			{
				return this.IsProfilesUsingCTI && this.GetCallSlotByNumber(LOCAL_LINE_INDEX).IsCallEstablished;
			}
		}

		public bool IsInTransfer { get; set; }

		/// <summary>
		/// Logs the stack trace when called off the dispatcher thread, but does not throw or
		/// marshal, so the caller carries on on the wrong thread.
		/// </summary>
		public void EnsureRunningInUiThread()
		{
			if (Thread.CurrentThread != Application.Current.Dispatcher.Thread)
			{
				StackTrace stackTrace = new StackTrace();
				Log.Error("Error: call not from UI thread {0}", stackTrace.ToString());
            }
		}

		/// <summary>
		/// Linear search by profile key that returns the first match, or INVALID_INDEX when no line
		/// carries the key.
		/// </summary>
		private int FindLineIndexByProfileKey(string profileKey)
		{
			for (int i = 0; i < _lines.Count; ++i)
			{
				if (_lines[i].GetProfileKey() == profileKey)
					return i;
			}
			return INVALID_INDEX;
		}

		/// <summary>
		/// Returns the partner slot that was linked and unlinks both sides. For example, with slots
		/// 1 and 3 linked, passing 1 returns 3 and leaves both links at INVALID_INDEX; with no link
		/// it returns INVALID_INDEX.
		/// </summary>
		public int CancelAttendedTransfer(int slot)
		{
			if (slot == INVALID_INDEX)
				return INVALID_INDEX;
			var callSlot = _callSlots[slot];
			var result = callSlot.attTransferToSlot;
			if (callSlot.attTransferToSlot != INVALID_INDEX)
			{
				_callSlots[callSlot.attTransferToSlot].attTransferToSlot = INVALID_INDEX;
				callSlot.attTransferToSlot = INVALID_INDEX;
			}
			return result;
		}

		public int GetCurrentSlot()
		{
			return _currentSlot;
		}

		/// <summary>
		/// Returns an empty string unless the channel is authenticated and has user info.
		/// </summary>
		public string GetDnOwner()
		{
			if (App.Channel != null && App.Channel.IsAuthenticated)
			{
				var myInfo = App.Channel.MyInfo;
				if (myInfo != null)
				{
					return myInfo.Number;
				}
			}
			return string.Empty;
		}

		public void AnswerCall(IVCECall call, bool enableVideo, bool autoStartVideo)
		{
			EnsureRunningInUiThread();
			lock (_lockObject)
			{
				// Does nothing silently unless the call is ringing in the current slot; video
				// starts only when both flags are true.
				if (call != null && call.getState() == VCEManagedCallState.RINGING && call.getCallSlot() == _currentSlot)
				{
					call.answer(enableVideo && autoStartVideo);
				}
			}
		}

		public int GetAttendedTransferToSlot(int slot)
		{
			if (slot == INVALID_INDEX)
				return INVALID_INDEX;

			var callSlot = _callSlots[slot];
			return callSlot.attTransferToSlot;
		}

		public bool HasActiveCallsOrLocalConnections()
		{
			for (int i = 0; i < _callSlots.Count; ++i)
			{
				if (HasActiveCallOrLocalConnectionInSlot(i))
				{
					return true;
				}
			}
			return false;
		}

		public bool HasActiveCallOrLocalConnectionInSlot(int slot)
		{
			return HasActiveCallInSlot(slot) || HasActiveLocalConnectionInSlot(slot);
		}

		/// <summary>
		/// A slot marked as dropped counts as inactive even if its connection object is still
		/// there, and so does a connection in UnknownState.
		/// </summary>
		private bool HasActiveLocalConnectionInSlot(int slot)
		{
			if (slot == INVALID_INDEX)
				return false;
			var wasDropped = _callSlots[slot].wasDropped;
			if (wasDropped)
				return false;

			var localConnection = GetLocalConnectionInSlot(slot); 
			if (localConnection == null || localConnection.State == LocalConnectionState.UnknownState)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Depends on enum order: PEERENDED and every later state count as ended.
		/// </summary>
		public static bool IsEndedState(VCEManagedCallState callState)
		{
			return callState >= VCEManagedCallState.PEERENDED;
		}

		/// <summary>
		/// Same rules as the local-connection check, but for engine calls: dropped slots and ended
		/// states count as inactive.
		/// </summary>
		private bool HasActiveCallInSlot(int slot)
		{
			if (slot == INVALID_INDEX)
				return false;
			var wasDropped = _callSlots[slot].wasDropped;
			if (wasDropped)
				return false;

			var call = GetCallInSlot(slot);
			if (call == null || IsEndedState(call.getState()))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Searches the slots cyclically after the given one, wrapping past the last to slot 0. For
		/// example, starting at 3 with an active call only in slot 1, it checks 4, wraps to 0, then
		/// finds 1 and returns 1.
		/// </summary>
		public int GetNextSlotWithActiveCall(int slot)
		{
			for (int i = slot + 1; i != slot; ++i)
			{
				if (i >= _callSlots.Count)
				{
					i = LOCAL_LINE_INDEX;
				}
				if (HasActiveCallInSlot(i))
				{
					return i;
				}
			}
			return LOCAL_LINE_INDEX;
		}

		/// <summary>
		/// Returns the lowest-numbered slot's call in the given state and skips slots marked as
		/// dropped; null when none matches.
		/// </summary>
		public IVCECall GetFirstCallInState(VCEManagedCallState state)
		{
			for (int i = 0; i < _callSlots.Count; ++i)
			{
				var wasDropped = _callSlots[i].wasDropped;
				if (!wasDropped)
				{
					var call = GetCallInSlot(i);
					if (call != null && call.getState() == state)
					{
						return call;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Needs a connected local connection in CTI mode, or an established or held call in SIP
		/// mode. It then reserves the first free slot and links the two slots both ways;
		/// GetFirstFreeCallSlot skips linked slots, so the reserved one stays free for the transfer
		/// target. Example: call in slot 0 and slots 1 to 4 free gives 1, with 0 linked to 1 and 1
		/// linked to 0.
		/// </summary>
		public int InitiateAttendedTransfer(int slot)
		{
			if (IsProfilesUsingCTI)
			{
				var localConnection = GetLocalConnectionInSlot(slot);
			    if (localConnection == null || localConnection.State != LocalConnectionState.Connected)
			    {
					return INVALID_INDEX;
			    }
			}
			else
			{
				var call = GetCallInSlot(slot);
				if (call == null) {
					return INVALID_INDEX;
				}


				switch (call.getState())
				{
					case VCEManagedCallState.ESTABLISHED:
					case VCEManagedCallState.HOLD:
						break;
					default:
						return INVALID_INDEX;
				}
			}

			var attTransferToSlot = GetFirstFreeCallSlot();
			if (attTransferToSlot == INVALID_INDEX)
				return INVALID_INDEX;

			_callSlots[slot].attTransferToSlot = attTransferToSlot;
			_callSlots[attTransferToSlot].attTransferToSlot = slot;
			return attTransferToSlot;
		}

		public void RecordCall(IVCECall call, bool recordOn)
		{
			if (call == null)
				return;
			var slot = call.getCallSlot();
			if (slot == INVALID_INDEX)
				return;
			// Compares against the cached flag so the engine is called only on a real change;
			// SetSlotForCall resets the flag to false whenever a call enters a slot.
			if (_callSlots[slot].IsRecordOn == recordOn)
				return;

			call.@record(recordOn);
			_callSlots[slot].IsRecordOn = recordOn;
		}

		public bool IsCallRecorded(int slot)
		{
			if (slot == INVALID_INDEX || this._callSlots[slot].call == null) {
				return false;
			}

			return this._callSlots[slot].IsRecordOn;
		}

		/// <summary>
		/// True only in SIP mode, for an active call whose remote side has announced chat through
		/// the sipChatSupported callback.
		/// </summary>
		public bool IsSipChatSupported(int slot)
		{
			return !IsProfilesUsingCTI && HasActiveCallInSlot(slot) && _callSlots[slot].sipChatSupported;
		}

		private string _GetProtocolPrefix(VCELineCfg lineCfg)
		{
			// TLS transport gives the secure scheme. The opening angle bracket is included here,
			// and callers append the closing one after their parameters.
			return lineCfg.sipTransport == VCELineCfg.SIPT_TLS ? "<sips:" : "<sip:";
		}

		/// <summary>
		/// Works only while the call is still ringing. It builds a voicemail URI from the
		/// registered line's user and domain, for example "&lt;sip:U@D;user=vmail&gt;" for user U
		/// on domain D without TLS, and diverts the call there.
		/// </summary>
		public bool DivertCallToVoiceMail(int slot)
		{
			var call = this.GetCallInSlot(slot);
			if (call == null)
			{
				return false;
			}

			VCEManagedCallState state = call.getState();
			if (state != VCEManagedCallState.RINGING)
			{
				return false;
			}
			var line = this.GetLineInSlot(slot);
			if (line == null)
			{
				return false;
			}
			var cfg = line.getRegisteredLineConfiguration();
			var domain = cfg.domain;
			this.DivertCall(call, this._GetProtocolPrefix(cfg) + cfg.user + "@" + domain + ";user=vmail>");
			return true;
		}

		/// <summary>
		/// Skips deleted rows, so a key that only matches a deleted row returns null.
		/// </summary>
		private static AccountsData.ProfileInfoRow GetProfileRowByKey(string key)
		{
			for (int i = 0; i < ProfilesInfo.Instance.Accounts.ProfileInfo.Rows.Count; i++)
			{
				var row = ProfilesInfo.Instance.Accounts.ProfileInfo[i];
				if (row.RowState != DataRowState.Deleted && row.ID == key)
					return row;
			}
			return null;
		}

		/// <summary>
		/// A tunnel is used only for the remote configuration, only when the profile enables it,
		/// and never with TLS transport.
		/// </summary>
		private bool IsUsingTunnel(AccountsData.ProfileInfoRow profileInfoRow, bool useLocalIp)
		{
			return profileInfoRow.UseTunnel && !useLocalIp && profileInfoRow.SIPTransport != VCELineCfg.SIPT_TLS;
		}

		/// <summary>
		/// Builds one engine line configuration from a profile row, choosing the local or the
		/// remote PBX address. The address is reduced to its host by ExtractPbxAddress, and the
		/// port is appended unless it is 5060; for example, remote address "h:9000/x" with PBXPort
		/// 5061 gives domain "h:5061".
		/// </summary>
		private VCELineCfg PrepareLineConfig(AccountsData.ProfileInfoRow profileInfoRow, bool local)
		{
			bool useTunnel = IsUsingTunnel(profileInfoRow, local);

			var pbxAddr = ExtractPbxAddress(local ? profileInfoRow.PBXAddr : profileInfoRow.PBXRemoteAddr);
			if (profileInfoRow.PBXPort != 5060)
			{
				pbxAddr += string.Format(":{0}", profileInfoRow.PBXPort);
			}
            var proxyAddr = String.Empty;
			if (profileInfoRow.UseProxy)
			{
				proxyAddr = profileInfoRow.ProxyAddr;
			}

            // A proxy address without a dot is treated as empty, which also covers a disabled
            // proxy.
            if(proxyAddr.IndexOf(".", StringComparison.Ordinal)<0)
                proxyAddr = string.Empty;

		    // Local IP use, a 15-second keep-alive and authByPassword = false are fixed here;
		    // tunnel fields are blank or zero unless IsUsingTunnel holds.
		    VCELineCfg lcfg = new VCELineCfg
			{
				user = profileInfoRow.User,
				authUser = profileInfoRow.AuthUser,
				authPassword = profileInfoRow.AuthPasswordDecrypted,
				domain = pbxAddr,
				port = profileInfoRow.PBXPort,
				userAgent = App.GlobalUserAgent,
				useLocalIP = true,
                proxyAddr = proxyAddr,
				stunAddr = profileInfoRow.UseStun ? profileInfoRow.StunAddr : String.Empty,
				maxRegistrationTime = profileInfoRow.MaxRegistrationTime,
				keepAliveInterval = 15,
				authByPassword = false,
				sipTransport = profileInfoRow.SIPTransport,
				displayName = profileInfoRow.DisplayName,
				codecs = CheckedListFuncs.GetEnabledItemList(Codecs.GetCodecsFromProfile(profileInfoRow)),
				videoCodecs = CheckedListFuncs.GetEnabledItemList(Codecs.GetVideoCodecsFromProfile(profileInfoRow)),
				tunnelAddress = useTunnel ? profileInfoRow.PBXRemoteAddr : "",
				tunnelPort = useTunnel ? profileInfoRow.TunnelPort : 0,
				tunnelPassword = useTunnel ? profileInfoRow.TunnelPasswordDecrypted : ""
			};

			// 1 allows secure RTP and 2 requires it; every other value means plain RTP.
			switch (profileInfoRow.RTPTransport)
			{
				case 1:
					lcfg.rtpMode = VCELineCfg.RTP_ALLOW_SECURE;
					break;
				case 2:
					lcfg.rtpMode = VCELineCfg.RTP_ONLY_SECURE;
					break;
				default:
					lcfg.rtpMode = VCELineCfg.RTP_NORMAL;
					break;

			}

			// In-band wins over SIP INFO, and RFC 2833 is the fallback; the DtmfRFC flag is not
			// read here.
			if (profileInfoRow.DtmfInBand)
			{
				lcfg.dtmfType = VCELineCfg.DTMF_INBAND;
			}
			else if (profileInfoRow.DtmfSipInfo)
			{
				lcfg.dtmfType = VCELineCfg.DTMF_SIPINFO;
			}
			else
			{
				lcfg.dtmfType = VCELineCfg.DTMF_RFC2833;
			}

			return lcfg;
		}

		/// <summary>
		/// In CTI mode this creates a bare line with no configuration and never registers it. In
		/// SIP mode the engine creates the line with a listener and gets up to two configurations,
		/// local first and then remote, for whichever addresses are non-empty.
		/// </summary>
		private IVCELine InitLine(AccountsData.ProfileInfoRow profileInfoRow, int attempts)
		{
			IVCELine line;
			if (IsProfilesUsingCTI)
			{
				line = new VCELine();
			}
			else
			{
				LineListener listener = new LineListener();
				line = VCEBizInterface.createLine(listener);
			}

			line.SetProfileKey(profileInfoRow.ID);
			line.SetProfileProvisionKey(profileInfoRow.ProvisionedID);
			line.SetRegistrationAttempt(attempts);
			
			if (!IsProfilesUsingCTI)
			{
				var configs = new List<VCELineCfg>();
				if (profileInfoRow.PBXAddr.Any())
				{
					configs.Add(PrepareLineConfig(profileInfoRow, true));
				}
				if (profileInfoRow.PBXRemoteAddr.Any())
				{
					configs.Add(PrepareLineConfig(profileInfoRow, false));
				}

				line.setConfiguration(new VCELineSetCfg {config = configs.ToArray()});
			}

			return line;
		}

		public void ProfileDeleted(AccountsData.ProfileInfoRow profileInfoRow)
		{
			EnsureRunningInUiThread();

			// A deleted row only exposes its ID through the Original version, so the key is read
			// from there.
			var profileKey = profileInfoRow.RowState == DataRowState.Deleted ? (string)profileInfoRow["ID", DataRowVersion.Original] : profileInfoRow.ID;
			int lineIndex = FindLineIndexByProfileKey(profileKey);
			if (lineIndex == INVALID_INDEX) return;

			IVCELine line = _lines[lineIndex];
			if (!IsProfilesUsingCTI)
			{
				line.Unregister();
			}

			// Removing the line shifts later lines down by one. Slots after it are decremented,
			// and a slot that pointed at the removed line keeps its index, which now names the
			// next line. Example: lines [A,B,C], delete B, so a slot at 2 becomes 1 and a slot at
			// 1 now refers to C; deleting C instead sets a slot at 2 to INVALID_INDEX.
			_lines.Remove(line);

			foreach (var callslot in _callSlots)
			{
				if (callslot.lineIdx == lineIndex)
				{
					if (callslot.lineIdx >= _lines.Count())
					{
						callslot.lineIdx = INVALID_INDEX;
					}
				}
				else if (callslot.lineIdx > lineIndex)
				{
					callslot.lineIdx--;
				}
			}

			OnConfigurationChanged();
		}

		/// <summary>
		/// Replaces an existing line in place, or inserts a new one at the position that matches
		/// the profile table order. It then cancels the pending delayed Reinit and registers the
		/// new line in SIP mode.
		/// </summary>
		public void ReregisterLine(AccountsData.ProfileInfoRow profileInfoRow, int attempts)
		{
			EnsureRunningInUiThread();

			int lineIndex = FindLineIndexByProfileKey(profileInfoRow.ID);
			var newLine = InitLine(profileInfoRow, attempts);

			if (lineIndex != INVALID_INDEX)
			{
				var line = _lines[lineIndex];
				if (!IsProfilesUsingCTI)
				{
					line.Unregister();
				}

				_lines[lineIndex] = newLine;
			}
			else
			{
				// Walks profile rows in table order and counts those that already have lines,
				// stopping at the target row. Example: rows [A,B,C] and lines [A,C] while adding
				// B: row A matches lines[0], giving 1, then row B stops the loop, so B is inserted
				// at 1.
				int newLineIndex = 0;
				for (int i = 0; i < ProfilesInfo.Instance.Accounts.ProfileInfo.Rows.Count; i++)
				{
					var row = ProfilesInfo.Instance.Accounts.ProfileInfo[i];
					if (newLineIndex == _lines.Count() || row.ID == profileInfoRow.ID)
					{
						break;
					}

					if (row.ID == _lines[newLineIndex].GetProfileKey())
					{
						newLineIndex++;
					}
				}

				_lines.Insert(newLineIndex, newLine);

				foreach (var callslot in _callSlots)
				{
					if (callslot.lineIdx >= newLineIndex)
					{
						callslot.lineIdx++;
					}
					else if (callslot.lineIdx == INVALID_INDEX)
					{
						callslot.lineIdx = 0;
					}
				}
			}

			CancelDelayedTasks(_reinitTimerTag);
            if (!IsProfilesUsingCTI)
            {
				newLine.Register();
            }

			OnConfigurationChanged();
		}

		private void ConfigureAccounts()
		{
			OnAccountsConfigurationChanged();
		}

		/// <summary>
		/// Returns the first non-deleted active row in table order, or null.
		/// </summary>
		public AccountsData.ProfileInfoRow GetActiveProfile()
		{
			lock (_lockObject)
			{
				for (int i = 0; i < ProfilesInfo.Instance.Accounts.ProfileInfo.Rows.Count; ++i)
				{
					var row = ProfilesInfo.Instance.Accounts.ProfileInfo[i];
					if (row.RowState != DataRowState.Deleted && row.IsActive == true)
					{
						return row;
					}
				}
				return null;
			}
		}
		#region ----------- Init & settings

		private void Init()
		{
			EnsureRunningInUiThread();

			try
			{
				Log.Info("Biz Init start");

				// check provisioning file for configuration
				PerformEmailProvisioning(App.EmailProvisioningFile, true);
				// Cleared so the same provisioning file is applied only once.
				App.EmailProvisioningFile = null;

				var activeProfile = Instance.GetActiveProfile();
				IsProfilesUsingCTI = activeProfile == null || activeProfile.UseCTI;

				if (IsProfilesUsingCTI)
				{
					OnRequestMyPhoneLogin();
				}

				var applicationGlobalSettingsDataRow = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;

				VCEBizInterface.setGlobalUserAgent(App.GlobalUserAgent);
				VCEBizInterface.setSipPort(applicationGlobalSettingsDataRow.LocalSipPort);
				VCEBizInterface.setEchoCancellation(applicationGlobalSettingsDataRow.EchoCancellation, applicationGlobalSettingsDataRow.EchoCancellationTailLenMs);
				VCEBizInterface.setVad(applicationGlobalSettingsDataRow.VAD);
				VCEBizInterface.setMicGain((float)applicationGlobalSettingsDataRow.MicGain);
				
				// Trusted certificates are written to the list file that the engine is pointed at
				// before sipInitialize.
				CertHelper.ExportTrustedCertificates();
				VCEBizInterface.SetCertAuthorityListFileName(CertHelper.CERT_LIST_FILE_NAME);
				VCEBizInterface.sipInitialize();
				
				VCEBizInterface.SetAudioDevices(applicationGlobalSettingsDataRow.MicrophoneDeviceGuid, applicationGlobalSettingsDataRow.SpeakerDeviceGuid);
				VCEBizInterface.SetVideoDevices(applicationGlobalSettingsDataRow.CaptureDeviceGuid);
				VCEBizInterface.SetEncoderResolution(applicationGlobalSettingsDataRow.EncoderResolution);
				VCEBizInterface.SetEncoderFramesPerSec(applicationGlobalSettingsDataRow.EncoderFPS);
				VCEBizInterface.SetEncoderBandwidth(applicationGlobalSettingsDataRow.EncoderBandwidth);

				LogoImage.SetUserDefinedImage();

				var audioErrors = GetAudioDeviceErrors();
				if (audioErrors != null)
				{
					DialPadOperationsVM.Instance.AudioDeviceError = audioErrors.Item1;
					DialPadOperationsVM.Instance.AudioDeviceErrorDetails = audioErrors.Item2;
				}
				DialPadOperationsVM.Instance.IsVideoEnabled = applicationGlobalSettingsDataRow.IsVideoEnabled;

				for (int i = 0; i < ProfilesInfo.Instance.Accounts.ProfileInfo.Rows.Count; ++i)
				{
					var profileInfoRow = ProfilesInfo.Instance.Accounts.ProfileInfo[i];
					if (profileInfoRow == null)
						continue;

					if (profileInfoRow.IsActive)
					{
						var line = InitLine(profileInfoRow, 0);
						_lines.Add(line);
						CancelDelayedTasks(_reinitTimerTag);

						if (!IsProfilesUsingCTI)
						{
							line.Register();
						}
					}
				}

				if (_lines.Count > 0)
				{
					foreach (var callslot in _callSlots)
					{
						callslot.lineIdx = LOCAL_LINE_INDEX;
					}
				}
				OnConfigurationChanged();
				Log.Info("Biz Init finished");
			}
			catch (Exception ex)
			{
				Log.Error("Error occurred during init biz");
				Log.Exception(ex);
				// Rethrows, so Initialize turns a failure into false, while Reinit lets it
				// propagate.
				throw;
			}
		}

		/// <summary>
		/// Shows a modal loading window while the engine is torn down and rebuilt on the UI thread.
		/// </summary>
		public void Reinit()
		{
			EnsureRunningInUiThread();
			Log.Info("********** Reinitializing SIP engine");
			var loadingParams = ((MainWindow)Application.Current.MainWindow).ShowLoadingWindow((Application.Current.TryFindResource("PleaseWait")).ToString(), true);
			FreeSIPResources();
			Init();
			loadingParams.Close();
			Log.Info("Reinit end");
		}

		/// <summary>
		/// Returns null when both a capture and a playback device exist; a missing microphone is
		/// reported ahead of a missing speaker.
		/// </summary>
		public Tuple<string, string> GetAudioDeviceErrors()
		{
			var foundCapture = false;
			var foundPlayback = false;

			foreach (VCEAudioDeviceInfo audioDeviceInfo in VCEBizInterface.GetAudioDeviceList())
			{
				if (audioDeviceInfo.isCapture)
					foundCapture = true;
				if (audioDeviceInfo.isPlayback)
					foundPlayback = true;
			}

			if (!foundCapture)
				return new Tuple<string, string>((Application.Current.TryFindResource("No_microphone_found")).ToString(), (Application.Current.TryFindResource("You_will_not_be_able_to_make_calls")).ToString());
			if (!foundPlayback)
				return new Tuple<string, string>((Application.Current.TryFindResource("No_speaker_found")).ToString(), (Application.Current.TryFindResource("You_will_not_have_audio")).ToString());
			return null;
		}

		private void VceLogCallback(LogEventArgs e)
		{
			Log.Info(e.message);
		}

		/// <summary>
		/// Returns null for an empty path, a path without the expected config extension, or a
		/// missing file. DTD processing is prohibited and no resolver is used, and any read or
		/// parse error also gives null.
		/// </summary>
		private Profile GetProvisioningProfileFromConfiguration(string provisioningFileFullPath)
		{
			XDocument xdoc;
			Profile profile = null;
			if (string.IsNullOrEmpty(provisioningFileFullPath) || !provisioningFileFullPath.EndsWith(".3cxconfig") || !File.Exists(provisioningFileFullPath))
				return null;
			try
			{
				var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
				using (var reader = XmlReader.Create(provisioningFileFullPath, readerSettings))
				{
					xdoc = XDocument.Load(reader);
				}
				profile = Provisioning.ParseProfileXml(xdoc.ToString());

			}
			catch (Exception)
			{
				profile = null;
			}
			return profile;
		}

		public void PerformEmailProvisioning(string provisioningFileFullPath, bool isLineInitializationStage)
		{
			Log.Info("Performing email provisioning");
			// Provisioning is skipped entirely while any slot holds a call or connection.
			if (IsInCall) //there is a call in progress; do not perform provisioning if there is one or more calls
				return;

			Profile profile = GetProvisioningProfileFromConfiguration(provisioningFileFullPath);
			if (profile == null) //no configuration file found with this file name
				return;
			ProvisionWithExistingProfile(profile, isLineInitializationStage);
			GetIntegrationPlugins(profile);
        }

		/// <summary>
		/// Applies a provisioned profile to the account table, re-posting itself to the dispatcher
		/// when called from a pool thread, such as the async provision callbacks. Rows are matched
		/// by ProvisionedID, and deleted rows are read through their Original version. A live match
		/// is updated and made the only active profile. A deleted match is restored with
		/// RejectChanges without copying new values. No match adds a new active row and deactivates
		/// the old one.
		/// </summary>
		private void ProvisionWithExistingProfile(Profile profile, bool isLineInitializationStage)
		{
			if (Thread.CurrentThread != Application.Current.Dispatcher.Thread)
			{
				Application.Current.Dispatcher.BeginInvoke( (Action)delegate
				{
					ProvisionWithExistingProfile(profile, isLineInitializationStage);
				});
				return;
			}
			((MainWindow)Application.Current.MainWindow).CheckAndCloseEmptyAccountsWindow();
			bool profileExists = false;
			var newProfileInfo = GetNewProfileInfo(profile);
			AccountsData.ProfileInfoRow existingProfileInfo = null;

			if (newProfileInfo == null)
				return;

			for (int i = 0; i < ProfilesInfo.Instance.Accounts.ProfileInfo.Rows.Count; i++)
			{
				var row = ProfilesInfo.Instance.Accounts.ProfileInfo[i];
				var rowProvisionedId = row.RowState == DataRowState.Deleted ? row["ProvisionedID", DataRowVersion.Original] as string : row.ProvisionedID;
				if (newProfileInfo.ProvisionedID == rowProvisionedId)
				{
					existingProfileInfo = row;
					profileExists = true;
					break;
				}
			}

			if (profileExists)
			{
				if (existingProfileInfo.RowState != DataRowState.Deleted)
				{
					CopyProfileInfo(profile, existingProfileInfo);
					if (!existingProfileInfo.IsActive)
					{
						var activeProfile = GetActiveProfile();
						if (activeProfile != null)
						{
							activeProfile.IsActive = false;
						}
						existingProfileInfo.IsActive = true;
					}
				}
				else
				{

					existingProfileInfo.RejectChanges();
				}	
			}
			else
			{
				if (!IsAnyProfileActive())
				{
					newProfileInfo.IsActive = true;
				}
				else
				{
					var activeProfile = GetActiveProfile();
					if (activeProfile != null)
					{
						activeProfile.IsActive = false;
					}

					newProfileInfo.IsActive = true;
				}
				
				ProfilesInfo.Instance.Accounts.ProfileInfo.AddProfileInfoRow(newProfileInfo);
			}

			// During Init the changes are committed and saved at once; otherwise
			// AccountsConfigurationChanged is raised for listeners to act on.
			if (isLineInitializationStage)
			{
				ProfilesInfo.Instance.Accounts.ProfileInfo.AcceptChanges();
				ProfilesInfo.Instance.SaveConfigurationFile();
			}
			else
			{
				ConfigureAccounts();
			}
		}

		/// <summary>
		/// Hooks optional engine logging (when the user config value is "true") and provisioning
		/// requests. It then reprovisions the active profile synchronously before Init, so lines
		/// are built from fresh values, and saves any changes that were made. Returns false on any
		/// exception.
		/// </summary>
		public bool Initialize()
		{
			EnsureRunningInUiThread();
			try
			{
                if (App.UserConfig.GetString("EnableVCELogging") == "true")
					VCEBizInterface.Log += VceLogCallback;

				VCEBizInterface.Provision += VCEBizInterface_Provision;

				var activeProfile = GetActiveProfile();
				if (activeProfile != null && activeProfile.AutoProvisioning)
				{
					var profile = ReprovisionSync(activeProfile.ProvisioningUrl, activeProfile.ProvisioningUrlExternal);
					if (profile != null)
					{
						CopyProfileInfo(profile, activeProfile);
						GetIntegrationPlugins(profile);
						Log.Info("Reprovisioned profile successfully");
					}
					else
					{
						Log.Info("Reprovisioning failed");
					}
				}
                
				Init();

				if (ProfilesInfo.Instance.Accounts.HasChanges())
				{
					ProfilesInfo.Instance.Accounts.AcceptChanges();
					ProfilesInfo.Instance.SaveConfigurationFile();
				}
			}
			catch (Exception ex)
			{
				Log.Error("Error occurred during initialize biz");
				Log.Exception(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// async void, so exceptions are caught and logged here. After ConfigureAwait(false) the
		/// rest runs on a pool thread; ProvisionWithExistingProfile marshals itself back, but
		/// GetIntegrationPlugins starts from there.
		/// </summary>
		private async void VCEBizInterface_Provision(ProvisionEventArgs e)
		{
			try
			{
				string url = e.url;
				Log.Info("Trying to re-provision profile from URL : " + url);
				string response = await Provisioning.DownloadFromURL(url).ConfigureAwait(false);
				var profile = Provisioning.ParseProfileXml(response);
				if (profile == null)
					return;

				ProvisionWithExistingProfile(profile, false);
				GetIntegrationPlugins(profile);
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
		}

		/// <summary>
		/// Starts the internal and external downloads together and returns the first finished
		/// result that is non-null, blocking the calling thread meanwhile. Each download turns any
		/// exception into null, so a bad or empty URL just counts as a failed source; null is
		/// returned when both fail.
		/// </summary>
		private static Profile ReprovisionSync(string internalUrl, string externalUrl)
		{
			var downloadTask = new Func<string, Task<Profile>>(async url =>
			{
				try
				{
					Log.Info("Trying to re-provision profile from URL : " + url);
					string response = await Provisioning.DownloadFromURL(url).ConfigureAwait(false);
					return Provisioning.ParseProfileXml(response);
				}
				catch
				{
					return null;
				}
			});

			var tasks = new[] { downloadTask(internalUrl), downloadTask(externalUrl) };
			foreach (var winnerTask in tasks.Interleaved())
			{
				winnerTask.Wait();
				if (!winnerTask.IsFaulted)
				{
					var downloadResult = winnerTask.Result.Result;
					if (downloadResult != null)
					{
						return downloadResult;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Reprovisions the line's profile on a BackgroundWorker. It does nothing for an unknown
		/// profile or one without auto-provisioning. The callback runs on completion only if a line
		/// with the same profile key still exists.
		/// </summary>
		private void ReprovisionAsync(IVCELine line, ReprovisionAsyncCallback callback)
		{
			EnsureRunningInUiThread();

			var profileRow = GetProfileRowByKey(line.GetProfileKey());
			if (profileRow == null || !profileRow.AutoProvisioning)
				return;

			var bw = new BackgroundWorker();
			bw.DoWork += (sender, args) =>
			{
				args.Result = ReprovisionSync(profileRow.ProvisioningUrl, profileRow.ProvisioningUrlExternal);
			};
			bw.RunWorkerCompleted += (sender, args) =>
			{
				EnsureRunningInUiThread();
				if (FindLineIndex(line) == INVALID_INDEX)
				{
					Log.Info("Reprovision: line {0} has been removed while reprovisioning", line.GetProfileKey());
					return;
				}

				callback((Profile) args.Result);
			};
			bw.RunWorkerAsync();
		}
        #endregion

		private bool IsAnyProfileActive()
		{
			for (int i = 0; i < ProfilesInfo.Instance.Accounts.ProfileInfo.Rows.Count; ++i)
			{
				var row = ProfilesInfo.Instance.Accounts.ProfileInfo[i];
				if (row.RowState != DataRowState.Deleted && row.IsActive)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns null for an empty host and adds the port only when it differs from the default.
		/// Example: host "h", port 5070, default 5060 gives "h:5070", while port 5060 gives "h".
		/// </summary>
		private static string MakePbxAddr(string host, int? port, int defport)
		{
			if (string.IsNullOrEmpty(host))
				return null;
			var uriBuilder = new UriBuilder("sip", host);
			if (port.HasValue && port.Value != defport)
				uriBuilder.Port = port.Value;
			return uriBuilder.Uri.GetComponents(UriComponents.HostAndPort, UriFormat.Unescaped);
		}

		/// <summary>
		/// Adds an http scheme when none is present so Uri can parse it, then keeps only the host.
		/// For example, "h:5061/p" gives "h"; input that cannot be parsed is returned unchanged.
		/// </summary>
		private static string ExtractPbxAddress(string source)
		{
			if (!string.IsNullOrEmpty(source))
			{
				try
				{
					var uri = new Uri(source.Contains(Uri.SchemeDelimiter) ? source : Uri.UriSchemeHttp + Uri.SchemeDelimiter + source);
					return uri.DnsSafeHost;
				}
				catch
				{
				}
			}
			return source;
		}

		/// <summary>
		/// Copies only the values the profile carries, so absent ones keep the row's old values.
		/// The PBX addresses are always overwritten, with null becoming empty, and UseStun and
		/// AutoProvisioning are recomputed. Throws for a crypto version other than 0 or 1.
		/// </summary>
		public static void CopyProfileInfo(Profile profile, AccountsData.ProfileInfoRow profileRow)
		{
			if (!string.IsNullOrEmpty(profile.ID))
				profileRow.ProvisionedID = profile.ID;
			if (!string.IsNullOrEmpty(profile.AuthID))
				profileRow.AuthUser = profile.AuthID;
			if (!string.IsNullOrEmpty(profile.AccountName))
				profileRow.DisplayName = profile.AccountName;
			if (profile.DTMF_InBand.HasValue)
				profileRow.DtmfInBand = profile.DTMF_InBand.Value;
			if (profile.DTMF_RFC.HasValue)
				profileRow.DtmfRFC = profile.DTMF_RFC.Value;
			if (profile.DTMF_SIPInfo.HasValue)
				profileRow.DtmfSipInfo = profile.DTMF_SIPInfo.Value;
			if (profile.RegistrationTime.HasValue)
				profileRow.MaxRegistrationTime = profile.RegistrationTime.Value;
			if (!string.IsNullOrEmpty(profile.AccountName))
				profileRow.ProfileName = profile.AccountName;
			if (!string.IsNullOrEmpty(profile.ProxyAddress))
				profileRow.ProxyAddr = profile.ProxyAddress;
			if (profile.RTPTransport.HasValue)
				profileRow.RTPTransport = profile.RTPTransport.Value;
			if (profile.SIPTransport.HasValue)
				profileRow.SIPTransport = profile.SIPTransport.Value;
			if (!string.IsNullOrEmpty(profile.STUNserversList))
			{
				// Only the first entry of the comma-separated STUN list is kept.
				var item = profile.STUNserversList.Split(',');
				if (item.Length > 0)
					profileRow.StunAddr = item[0];
			}
			// Derived after the copy, so an address that was already on the row keeps STUN on.
			profileRow.UseStun = !string.IsNullOrEmpty(profileRow.StunAddr);
			if (!string.IsNullOrEmpty(profile.Extension))
				profileRow.User = profile.Extension;
			if (profile.UseTunnel.HasValue)
				profileRow.UseTunnel = profile.UseTunnel.Value;
			if (!string.IsNullOrEmpty(profile.AudioCodecs))
				profileRow.Codecs = profile.AudioCodecs;
			if (profile.PBXSipPort.HasValue)
				profileRow.PBXPort = profile.PBXSipPort.Value;
			if (!string.IsNullOrEmpty(profile.ProvLink))
				profileRow.ProvisioningUrl = profile.ProvLink;
			if (!string.IsNullOrEmpty(profile.ProvLinkExternal))
				profileRow.ProvisioningUrlExternal = profile.ProvLinkExternal;
			// Reset from the profile alone: a profile without either link turns auto-provisioning
			// off even if the row still holds URLs.
			profileRow.AutoProvisioning = !string.IsNullOrEmpty(profile.ProvLink) ||
										  !string.IsNullOrEmpty(profile.ProvLinkExternal);
			if (profile.UseProxy.HasValue)
				profileRow.UseProxy = profile.UseProxy.Value;
			if (!string.IsNullOrEmpty(profile.Voicemail))
				profileRow.PBXVoiceMail = profile.Voicemail;
			if (!string.IsNullOrEmpty(profile.VMailPin))
				profileRow.PBXVoiceMailPIN = profile.VMailPin;
			if (profile.TunnelPort.HasValue)
				profileRow.TunnelPort = profile.TunnelPort.Value;
            if (profile.UseCTI.HasValue)
                profileRow.UseCTI = profile.UseCTI.Value;
            if (profile.StartUpScreen.HasValue)
                profileRow.StartUpScreen = profile.StartUpScreen.Value;
			profileRow.PBXAddr = profile.PBXLocalAddr ?? string.Empty;
			profileRow.PBXRemoteAddr = profile.PBXRemoteAddr ?? string.Empty;
			if (!string.IsNullOrEmpty(profile.MyPhoneServerLocalSSLAddr))
				profileRow.MyPhoneLocalSSLAddr = profile.MyPhoneServerLocalSSLAddr;
			if (!string.IsNullOrEmpty(profile.MyPhoneServerPublicSSLAddr))
				profileRow.MyPhonePublicSSLAddr = profile.MyPhoneServerPublicSSLAddr;

			var cryptoVersion = profile.CryptoVersion ?? 0;
			if (cryptoVersion != 0 && cryptoVersion != 1)
				throw new Exception("Unsupported crypto version " + profile.CryptoVersion);

			// Version 1 is recorded only when the row has a ProvisionedID. The branch below still
			// uses the profile's version, so with version 1 and no ID the stored version is 0
			// while the passwords go to the encrypted fields.
			profileRow.CryptoVersion = cryptoVersion == 1 && !string.IsNullOrEmpty(profileRow.ProvisionedID) ? 1 : 0;

			if (cryptoVersion == 0)
			{
                // With version 0 the passwords come as plain text and go through the decrypted
                // setters, only when they differ; with version 1 they are stored as given in the
                // encrypted fields.
                if (profileRow.AuthPasswordDecrypted != profile.AuthPassword)
					profileRow.AuthPasswordDecrypted = profile.AuthPassword;
                if (profileRow.TunnelPasswordDecrypted != profile.TunnelPassword)
					profileRow.TunnelPasswordDecrypted = profile.TunnelPassword;
			}
			else
			{
				profileRow.AuthPasswordEnc = profile.AuthPassword;
				profileRow.TunnelPasswordEnc = profile.TunnelPassword;
			}
		}

		/// <summary>
		/// The new row is not added to the table here. Exceptions from CopyProfileInfo, such as an
		/// unsupported crypto version, are logged and give null.
		/// </summary>
		private AccountsData.ProfileInfoRow GetNewProfileInfo(Profile profile)
		{
			try
			{
				if (profile != null)
				{
					AccountsData.ProfileInfoRow profileRow = ProfilesInfo.NewProfileRow();
					CopyProfileInfo(profile, profileRow);

					return profileRow;
				}
			}
			catch (Exception ex)
			{
				Log.Error("Exception occurred when parsing provisioning xml string.");
				Log.Exception(ex);
			}
			return null;
		}

		/// <summary>
		/// Applies a profile found by network discovery. Unlike ProvisionWithExistingProfile, it
		/// never takes the active flag from an existing active profile for a matched row, and it
		/// replaces the active profile for a new row only when no call is in progress. Errors are
		/// logged, not rethrown.
		/// </summary>
		private void HandleProfileInfo(Profile profile)
		{
			EnsureRunningInUiThread();
			try
			{
				((MainWindow)Application.Current.MainWindow).CheckAndCloseEmptyAccountsWindow();
				bool profileExists = false;
				var profileInfo = GetNewProfileInfo(profile);
				AccountsData.ProfileInfoRow profileRow = null;

				if (profileInfo != null)
				{
					for (int i = 0; i < ProfilesInfo.Instance.Accounts.ProfileInfo.Rows.Count; ++i)
					{
						var row = ProfilesInfo.Instance.Accounts.ProfileInfo[i];
						if (profileInfo.ProvisionedID == row.ProvisionedID)
						{
							profileRow = row;
							profileExists = true;
							break;
						}
					}

					if (profileExists)
					{
						if (profileRow.RowState != DataRowState.Deleted)
						{
							CopyProfileInfo(profile, profileRow);
							if (!IsAnyProfileActive())
							{
								profileRow.IsActive = true;
							}
						}
						else
						{
							if (!IsAnyProfileActive())
							{
								profileRow.IsActive = true;
							}
							ProfilesInfo.Instance.Accounts.ProfileInfo.AddProfileInfoRow(profileRow);
						}
					}
					else
					{
						if (!IsAnyProfileActive())
						{
							profileInfo.IsActive = true;
						}
						else if (!IsInCall)
						{
							var activeProfile = GetActiveProfile();
							
							if (activeProfile != null)
							{
								activeProfile.IsActive = false;
							}

							profileInfo.IsActive = true;
						}
						ProfilesInfo.Instance.Accounts.ProfileInfo.AddProfileInfoRow(profileInfo);
					}
					ConfigureAccounts();
				}
			}
			catch (Exception ex)
			{
				Log.Info("Exception occurred in handle profile info" + ex.Message);
				Log.Exception(ex);
			}
		}

		/// <summary>
		/// Downloads the profile off the UI thread, then posts HandleProfileInfo to the dispatcher
		/// and waits for it before telling discovery to stop waiting.
		/// </summary>
		private async void _provisioningTest_OnProvisionURLReady(ProfileInfo profile_info)
		{
			try
			{
				if (!string.IsNullOrEmpty(profile_info.ProfileURL))
				{
					var provisionedProfile = await Provisioning.DownloadProfile(profile_info).ConfigureAwait(false);
					if (provisionedProfile != null)
					{
						await
							Application.Current.Dispatcher.BeginInvoke((Action) (() => HandleProfileInfo(provisionedProfile)));
						_autoProvisioning.StopWaiting();
					}
				}
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
		}

		private void _provisioningTest_OnProvisionServerFound(ProfileInfo profile_info)
		{
		}

		public void StartAutoProvisioning()
		{
			EnsureRunningInUiThread();
			// Waiting starts before the request is sent, so an early reply is not missed.
			_autoProvisioning.StartWaiting();
			_autoProvisioning.SendRequest();
		}

		/// <summary>
		/// Returns null when the slot already holds a call or has no line. Voicemail and intercom
		/// destinations are wrapped into full URIs on the registered domain, and intercom also
		/// prepends the system intercom dial code; plain extensions go to the engine unchanged.
		/// </summary>
		public IVCECall MakeCall(int slot, string destination, CallDestinationType destinationType = CallDestinationType.Extension, bool isVideoCall = false)
		{
			EnsureRunningInUiThread();
			lock (_lockObject)
			{
				var callInSlot = GetCallInSlot(slot);
				if (callInSlot != null)
				{
					return null;
				}

				var line = GetLineInSlot(slot);
				if (line == null)
				{
					return null;
				}
				var cfg = line.getRegisteredLineConfiguration();
				var domain = cfg.domain;

				switch (destinationType)
				{
					case CallDestinationType.VoiceMailBox:
						// default domain
						destination = _GetProtocolPrefix(cfg) + destination + "@" + domain + ";user=vmail>";
						break;
					case CallDestinationType.Intercom:
						destination = _GetProtocolPrefix(cfg) + DialPadOperationsVM.Instance.CurrentUserProfileInfo.SystemParameters.IntercomDialCode + destination + "@" + domain + ";intercom=true>";
						break;
				}

				var call = line.makeCall(destination, new CallListener(), isVideoCall);
				SetSlotForCall(call, slot);
				
				return call;
			}
		}

		/// <summary>
		/// Unlinks both ends of an attended-transfer pair; null or unlinked slots are left alone.
		/// </summary>
		private void ClearAttendantTransfer(CallSlot cs)
		{
			if (cs == null)
				return;
			if (cs.attTransferToSlot != INVALID_INDEX)
			{
				_callSlots[cs.attTransferToSlot].attTransferToSlot = INVALID_INDEX;
				cs.attTransferToSlot = INVALID_INDEX;
			}
		}

		/// <summary>
		/// Passing INVALID_INDEX clears the connection's old slot and leaves a connection that had
		/// no slot untouched. Any other slot attaches the connection without clearing a previous
		/// slot. Last-operation ticks are updated unless the cleared slot held an incoming
		/// connection that never became established.
		/// </summary>
		public void SetSlotForLocalConnection(MyPhoneLocalConnection localConnection, int slot, bool isIncoming = false)
		{
			var oldSlot = localConnection.AllotedSlotNumber;
			if (slot == INVALID_INDEX)
			{
				if (oldSlot != INVALID_INDEX)
				{
					var cs = _callSlots[oldSlot];
					if (!cs.isIncoming || cs.IsCallEstablished)
						UpdateLastCallOperationTicks();
					cs.localConnection = null;
					cs.establishedTime = DateTime.MinValue;
					cs.CallTimeSpan = TimeSpan.Zero;
					cs.isIncoming = false;
					cs.IsCallEstablished = false;
					cs.lastTransferDestination = String.Empty;
					cs.conferenceParticipants.Clear();
					ClearAttendantTransfer(cs);
                    
					localConnection.AllotedSlotNumber = slot;
				}
			}
			else
			{
				var cs = _callSlots[slot];
				cs.localConnection = localConnection;
				cs.isIncoming = isIncoming;
				localConnection.AllotedSlotNumber = slot;
			}
		}

		/// <summary>
		/// Moves a call between slots and does nothing when it is already in the target slot. The
		/// old slot is fully reset, including transfer link, chat flag and video windows. The new
		/// slot gets fresh record and established flags and a new CallGuid. setCallSlot comes last,
		/// so getCallSlot still reports the old slot while it is being cleared.
		/// </summary>
		public void SetSlotForCall(IVCECall call, int slot, bool isIncoming = false)
		{
			var oldSlot = call != null ? call.getCallSlot() : INVALID_INDEX;
			if (oldSlot == slot)
				return;

			if (oldSlot != INVALID_INDEX)
			{
				var cs = _callSlots[oldSlot];
				if (!cs.isIncoming || cs.IsCallEstablished)
					UpdateLastCallOperationTicks();
				cs.call = null;
				cs.establishedTime = DateTime.MinValue;
				cs.CallTimeSpan = TimeSpan.Zero;
				cs.VideoVM.Call = null;
				cs.isIncoming = false;
				cs.wasDropped = false;
				cs.IsCallEstablished = false;
				cs.lastTransferDestination = String.Empty;
				cs.conferenceParticipants.Clear();
				cs.localConnectionCallId = String.Empty;
				cs.sipChatSupported = false;
				ClearAttendantTransfer(cs);
                
				VideoHelper.CloseAll(_callSlots[oldSlot].VideoVM);
				cs.VideoVM.Settings.SelectedCaptureDevice = "<not used guid>";
			}

			if (slot != INVALID_INDEX)
			{
				var cs = _callSlots[slot];
				cs.call = call;
				cs.VideoVM.Call = call;
				cs.isIncoming = isIncoming;
				cs.IsRecordOn = false;
				cs.IsCallEstablished = false;
				cs.VideoVM.Settings.SelectedCaptureDevice = "<not used guid>";
				cs.guid = CallGuid.Create(call);
			}

			if (call != null)
			{
				call.setCallSlot(slot);
			}
		}

		/// <summary>
		/// Matches by profile key rather than by reference, so a rebuilt line for the same profile
		/// is still found.
		/// </summary>
		private int FindLineIndex(IVCELine line)
		{
			for (int i = 0; i < _lines.Count; ++i)
			{
				if (_lines[i].GetProfileKey() == line.GetProfileKey())
					return i;
			}
			return INVALID_INDEX;
		}

		public void SetCurrentSlot(int currentSlot)
		{
            EventManager.Instance.WriteLog("Set current slot: " + currentSlot, EventLogEntryType.Information);

			// The change is logged every time, but SlotChanged is raised only when the slot really
			// changes.
			if (_currentSlot == currentSlot)
				return;

			_currentSlot = currentSlot;
			OnSlotChanged(new SlotChangedEventArgs(_currentSlot));
		}

		public IVCECall GetCallInSlot(int slot)
		{
			if (slot == INVALID_INDEX)
				return null;
			return _callSlots[slot].call;
		}

		public MyPhoneLocalConnection GetLocalConnectionInSlot(int slot)
		{
			if (slot == INVALID_INDEX)
				return null;
			return _callSlots[slot].localConnection;
		}

		public IVCELine GetLineInSlot(int slot)
		{
			if (slot == INVALID_INDEX)
				return null;
			// A slot whose lineIdx is out of range, including INVALID_INDEX, gives null from
			// GetLine.
			return GetLine(_callSlots[slot].lineIdx);
		}

		private IVCELine GetLine(int lineIdx)
		{
			if (lineIdx < 0 || lineIdx >= _lines.Count)
				return null;
			return _lines[lineIdx];
		}

		/// <summary>
		/// Cycles the slot's line. Example with 3 lines: index 2 goes to 0, and an index out of
		/// range resets to 0; with no lines nothing changes.
		/// </summary>
		public void NextLineInSlot(int slot)
		{
			if (slot == INVALID_INDEX)
				return;
			if (_lines.Count == 0)
				return;

			if (_callSlots[slot].lineIdx < 0 || _callSlots[slot].lineIdx >= _lines.Count)
			{
				_callSlots[slot].lineIdx = LOCAL_LINE_INDEX;
				return;
			}
			_callSlots[slot].lineIdx = (_callSlots[slot].lineIdx + 1) % _lines.Count;
		}

		/// <summary>
		/// CTI mode looks for a slot without a local connection and SIP mode for one without a
		/// call. In both, slots reserved by an attended transfer are skipped; INVALID_INDEX means
		/// all slots are taken.
		/// </summary>
		public int GetFirstFreeCallSlot()
		{
			if (IsProfilesUsingCTI)
			{
				for (int i = 0; i < _callSlots.Count; ++i)
				{
					if (_callSlots[i].localConnection == null)
					{
						if (_callSlots[i].attTransferToSlot == INVALID_INDEX)
							return i;
					}
				}
			}
			else
			{
				for (int i = 0; i < _callSlots.Count; ++i)
				{
					if (_callSlots[i].call == null)
					{
						if (_callSlots[i].attTransferToSlot == INVALID_INDEX)
							return i;
					}
				}
			}
			return INVALID_INDEX;
		}

		/// <summary>
		/// Ignores ended calls, so a GUID is found only while its call is live.
		/// </summary>
		public int GetSlotByGuid(string guid)
		{
			for (int i = 0; i < _callSlots.Count; ++i)
			{
				if (_callSlots[i].call != null && !IsEndedState(_callSlots[i].call.getState()))
				{
					if (_callSlots[i].guid != null && _callSlots[i].guid.GuidStr == guid)
						return i;
				}
			}
			return INVALID_INDEX;
		}

		/// <summary>
		/// No INVALID_INDEX check here or in GetCallEstablishedTime, so -1 throws from the list
		/// indexer.
		/// </summary>
		public bool WasCallEstablished(int slot)
		{
			var cs = _callSlots[slot];
			return cs.IsCallEstablished;
		}

		public DateTime GetCallEstablishedTime(int slot)
		{
			var cs = _callSlots[slot];
			return cs.establishedTime;
		}

		public bool IsCallIncoming(int slot)
		{
			if (slot == INVALID_INDEX)
				return false;
			var cs = _callSlots[slot];
			return cs.isIncoming;
		}

		/// <summary>
		/// Looks up the user's connection whose other party has the call's caller ID and returns
		/// the first match; null when unauthenticated or when nothing matches.
		/// </summary>
		public LocalConnection GetLocalConnection(IVCECall call)
		{
			if (call == null)
				return null;
			if (App.Channel == null || !App.Channel.IsAuthenticated)
				return null;
			var myInfo = App.Channel.MyInfo;
			if (myInfo == null || myInfo.Connections == null)
				return null;

			string callerId = call.getCallInfo().otherSIPIDNumber;
			return myInfo.Connections.Items.FirstOrDefault(conn => conn.OtherPartyCallerId == callerId);
		}

		/// <summary>
		/// CTI mode uses the connection's stored slot. SIP mode matches first by tag, then by
		/// caller ID, with a prefix match when the other party is the conference gateway number.
		/// IndexOf(null) gives INVALID_INDEX when no slot matches.
		/// </summary>
		public int GetSlot(MyPhoneLocalConnection localConnection)
		{
			if (IsProfilesUsingCTI)
			{
				return localConnection.AllotedSlotNumber;
			}

			var foundSlot = _callSlots.FirstOrDefault(slot => slot.call != null && slot.call.getTag3CX() == localConnection.Tag3CX);	
			if (foundSlot == null)
			{
				string conferenceGatewayNumber = DialPadOperationsVM.Instance.CurrentUserProfileInfo.Extensions.ConferenceGatewayNumber;
				foundSlot = _callSlots.FirstOrDefault(slot =>
				{
					if (slot.call != null)
					{
						if (localConnection.OtherPartyCallerID == conferenceGatewayNumber)
						{
							return slot.call.getCallInfo().otherSIPIDNumber.StartsWith(localConnection.OtherPartyCallerID);
						}
						else
						{
							return slot.call.getCallInfo().otherSIPIDNumber == localConnection.OtherPartyCallerID;
						}
					}
					else
					{
						return false;
					}
				});
			}
			return _callSlots.IndexOf(foundSlot);
		}

		public int GetLastCallOperationTicks()
		{
			// Any call or connection that is past ringing counts as activity now, so the current
			// tick count is returned.
			if (_callSlots.Any(cs => (cs.call != null && cs.call.getState() != VCEManagedCallState.RINGING) || (cs.localConnection != null && cs.localConnection.State != LocalConnectionState.Ringing)))
				return Environment.TickCount;
			return _lastCallOpTicks;
		}

		private void UpdateLastCallOperationTicks()
		{
			_lastCallOpTicks = Environment.TickCount;
		}

		public bool IsSipShutdown()
		{
			// True whenever no lines exist, which also covers a running engine with no active
			// profiles.
			return _lines.Count == 0;
		}

		/// <summary>
		/// Cancels all delayed tasks, drops every call, unregisters lines in SIP mode, and replaces
		/// the slots with fresh ones. It then shuts the engine down, commits pending account
		/// changes and raises SipShutdown. _currentSlot is kept, and exceptions are logged rather
		/// than rethrown.
		/// </summary>
		public void FreeSIPResources()
		{
			EnsureRunningInUiThread();
			try
			{
				Log.Info("Biz FreeSIPResources start");
				CancelDelayedTasks(null);
				foreach (var cs in _callSlots)
				{
					DropCall(cs.call);
				}
				foreach (var line in _lines)
				{
					if (!IsProfilesUsingCTI)
					{
						line.Unregister();
					}
				}
				_lines.Clear();
				_callSlots.Clear();

				for (int i = 0; i < NUM_SLOTS; i++)
				{
					_callSlots.Add(new CallSlot(_resourceLoader));
				}

				VCEBizInterface.sipShutdown();
				if (ProfilesInfo.Instance.Accounts.HasChanges())
				{
					ProfilesInfo.Instance.Accounts.AcceptChanges();
				}
				OnSipShutdown();
				Log.Info("Biz FreeSIPResources finished");
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
		}

		/// <summary>
		/// Runs the delegate once after the delay on the UI dispatcher at Background priority. The
		/// timer stops at its first tick, and the delegate runs only if CancelDelayedTasks has not
		/// taken the timer out of _activeTimers; args must fit the delegate for DynamicInvoke.
		/// </summary>
		public void EnqueueTaskDelayed(int timeoutMs, object tag, Delegate method, params object[] args)
		{
			EnsureRunningInUiThread();

			var timer = new DispatcherTimer(DispatcherPriority.Background, Application.Current.Dispatcher) {Tag = tag};
			timer.Tick += (sender, e) =>
			{
				timer.Stop();
				lock (_activeTimers)
				{
					if (!_activeTimers.Contains(timer))
						return;
					_activeTimers.Remove(timer);
				}

				method.DynamicInvoke(args);
			};

			// The milliseconds argument of TimeSpan takes the whole timeout, so 30000 gives 30
			// seconds.
			timer.Interval = new TimeSpan(0, 0, 0, 0, timeoutMs);
			lock (_activeTimers)
			{
				_activeTimers.Add(timer);
			}
			timer.Start();
		}

		/// <summary>
		/// A null tag cancels everything; otherwise tags are compared by reference and only
		/// matching timers are stopped and removed.
		/// </summary>
		public void CancelDelayedTasks(object tag)
		{
			lock (_activeTimers)
			{
				if (tag == null)
				{
					foreach (var timer in _activeTimers)
					{
						timer.Stop();
					}
					_activeTimers.Clear();
				}
				else
				{
					foreach (var timer in _activeTimers.Where(timer => timer.Tag == tag))
					{
						timer.Stop();
					}

					_activeTimers.RemoveWhere(timer => timer.Tag == tag);
				}
			}
		}

		/// <summary>
		/// Handles an incoming engine call, or a CTI local connection when call is null. With no
		/// free slot an engine call is dropped, while a connection goes on with INVALID_INDEX. The
		/// current slot moves to the new one only when the current slot is not in a transfer and
		/// holds nothing of the same kind. An engine call whose line is not found is also dropped.
		/// </summary>
		public void newCall(IVCELine line, IVCECall call, MyPhoneLocalConnection localConnection = null)
		{
			EnsureRunningInUiThread();
			lock (_lockObject)
			{
				Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.DialPad));
				int newSlot = GetFirstFreeCallSlot();
				int prevSlot = _currentSlot;
				if (newSlot == INVALID_INDEX && call != null)
				{
					call.drop();
					return;
				}
				if (newSlot != _currentSlot && _callSlots[_currentSlot].attTransferToSlot == INVALID_INDEX)
				{
					if ((call != null && GetCallInSlot(_currentSlot) == null) || (localConnection != null && GetLocalConnectionInSlot(_currentSlot) == null))
					{
						_currentSlot = newSlot;
						OnSlotChanged(new SlotChangedEventArgs(_currentSlot));
					}
				}

				var lineIdx = FindLineIndex(line);
				if (lineIdx == INVALID_INDEX && call != null)
				{
					call.drop();
					return;
				}

				if (!IsProfilesUsingCTI)
				{
					SetSlotForCall(call, newSlot, true);
                }
                else
				{
					SetSlotForLocalConnection(localConnection, newSlot, true);
				}
				
				if(newSlot != INVALID_INDEX)
				{
					_callSlots[newSlot].lineIdx = lineIdx;	
				}
				if (call != null)
				{
					call.setCallListener(new CallListener());
				}
				// Handlers get the slot that was current before the switch along with the new
				// slot.
				OnNewCall(new NewCallEventArgs(prevSlot, newSlot, call, localConnection));
			}
		}

		public void registered(IVCELine line, int registeredLineIndex, string contact)
		{
			EnsureRunningInUiThread();
			// A successful registration resets the last error code and the retry count.
			line.setLastCode(0);
			line.SetRegistrationAttempt(0);

			var lineIndex = FindLineIndex(line);
			// Keeps the text between the first angle brackets, so "N <sip:u@d>" gives "sip:u@d"; a
			// contact without brackets gives an empty string.
			_registeredContact = Regex.Match(contact, @"(?<=\<)(.*?)(?=\>)").ToString();

			// Every slot using this line is reported, so one registration can raise several
			// events.
			for (int i = 0; i < _callSlots.Count; ++i)
			{
				if (_callSlots[i].lineIdx == lineIndex)
					OnLineRegistered(new LineRegistrationEventArgs(i));
			}
			OnRequestMyPhoneLogin();
		}

		public void unregistered(IVCELine line, int code)
		{
			Log.Info("Line unregistered with code " + code);

			// Cleared first, so IsMyLocalConnection stops matching the old contact at once.
			_registeredContact = String.Empty;
			EnsureRunningInUiThread();
			line.setLastCode(code);
			var lineIndex = FindLineIndex(line);

			for (int i = 0; i < _callSlots.Count; ++i)
			{
				if (_callSlots[i].lineIdx == lineIndex)
					OnLineUnRegistered(new LineUnregisteredEventArgs(i, code));
			}
		}

		public void message_waiting(IVCELine line, int unread, int old)
		{
			EnsureRunningInUiThread();
			OnMWIChanged(new MessageWaitingIndicatorEventArgs(unread, old));
		}

		/// <summary>
		/// A line that is no longer in the list is just unregistered. Otherwise a Reinit is
		/// scheduled as a fallback while the profile is reprovisioned in the background;
		/// ReregisterLine and Init both cancel that timer.
		/// </summary>
		public void needReprovision(IVCELine line)
		{
			EnsureRunningInUiThread();

			var lineIndex = FindLineIndex(line);
			if (lineIndex == INVALID_INDEX)
			{
				line.Unregister();
				return;
			}

			Log.Info("Reprovision required for line " + line.GetProfileKey());
			EnqueueTaskDelayed(RECONNECT_TIMEOUT, _reinitTimerTag, new Action(Reinit));

			ReprovisionAsync(line, (profile) =>
			{
				if (profile != null)
				{
					ProvisionWithExistingProfile(profile, false);
					GetIntegrationPlugins(profile);
				}
			});
		}

		/// <summary>
		/// Keeps the downloaded integration scripts in line with the profile. Without an
		/// integration name and version, the scripts folder and the copied ini file are deleted. A
		/// matching VERSION file skips the download. Otherwise the archive is fetched from the
		/// public and local servers together, and the first success replaces the folder and copies
		/// the ini. async void, so errors are only logged.
		/// </summary>
		private async void GetIntegrationPlugins(Profile profile)
		{
			try
			{
                var scriptsDir = Path.Combine(App.AssemblyDirectory, "DotNetScripts");
				var destinationIniFilename = Path.Combine(GetApplicationConfigDir(), "3CXCRM.ini");
                if (string.IsNullOrEmpty(profile.IntegrationName) || string.IsNullOrEmpty(profile.IntegrationVersion))
                {
                    if (Directory.Exists(scriptsDir))
                    {
                        Directory.Delete(scriptsDir, true);
                    }
                    if(File.Exists(destinationIniFilename))
                    {
                        File.Delete(destinationIniFilename);
                    }
                    return;
                }

				var integrationDir = Path.Combine(scriptsDir, Path.GetFileNameWithoutExtension(profile.IntegrationName));

				var versionPath = Path.Combine(integrationDir, "VERSION");
				if(File.Exists(versionPath))
				{
					var text = File.ReadAllText(versionPath);
					// Compared exactly, with no trimming of the file text.
					if (text.Equals(profile.IntegrationVersion))
					{
						return;
					}
				}

                using (var client = new HttpClient())
                {
					var tasks = new List<Task<Stream>>();
					var integrationName = profile.IntegrationName;
					var myPhonePublicSSLUrl = profile.MyPhoneServerPublicSSLAddr;
					if (myPhonePublicSSLUrl != null && !string.IsNullOrWhiteSpace(myPhonePublicSSLUrl))
					{
						tasks.Add(client.GetStreamAsync(GetIntegrationUrl(myPhonePublicSSLUrl, integrationName)));
					}
					var myPhoneLocalSSLUrl = profile.MyPhoneServerLocalSSLAddr;
					if (myPhoneLocalSSLUrl != null && !string.IsNullOrWhiteSpace(myPhoneLocalSSLUrl))
					{
						tasks.Add(client.GetStreamAsync(GetIntegrationUrl(myPhoneLocalSSLUrl, integrationName)));
					}

					// Only the first download that succeeds is unpacked; the loop breaks after it.
					foreach (var winnerTask in tasks.Interleaved())
					{
						var task = await winnerTask;
						if (!task.IsFaulted)
						{
							if (Directory.Exists(scriptsDir))
							{
								Directory.Delete(scriptsDir, true);
							}
							Directory.CreateDirectory(scriptsDir);
							using (var archive = new ZipArchive(task.Result, ZipArchiveMode.Read))
							{
								archive.ExtractToDirectory(integrationDir);
							}

						    const string fileName = "3CXCRM.ini";
						    var iniPath = Path.Combine(integrationDir, fileName);
						    if (File.Exists(iniPath))
						    {
                                File.Copy(iniPath, destinationIniFilename, true);
                            }
							break;
						}
					}
				}
            }
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
		}

		private static string GetIntegrationUrl(string myPhoneUrl, string integrationName)
		{
			return myPhoneUrl.Substring(0, myPhoneUrl.LastIndexOf("/")) + "/Integration/" + integrationName;
		}

		public void dialing(IVCECall call)
		{
			EnsureRunningInUiThread();
			OnCallDialing(new CallEventArgs(call));
            EventManager.Instance.WriteToOutput("Dialing");
		}

		public void ringing(IVCECall call)
		{
			EnsureRunningInUiThread();
			OnCallRinging(new CallEventArgs(call));
		}

		/// <summary>
		/// The established time and call timer are set only the first time, so re-establishing
		/// after hold keeps the original start; the GUID is refreshed each time.
		/// </summary>
		public void established(IVCECall call)
		{
			EnsureRunningInUiThread();

			var callSlot = call.getCallSlot();
            if (callSlot != INVALID_INDEX)
			{				    
				var cs = _callSlots[callSlot];
			    if (!cs.IsCallEstablished)
				{
					cs.establishedTime = DateTime.Now;
					cs.IsCallEstablished = true;
                    cs.StartCallTimer();
				}
				cs.guid.Update(call);
			}
			OnCallEstablished(new CallEventArgs(call));
            EventManager.Instance.WriteToOutput("Call established");
		}

		public void hold(IVCECall call)
		{
			EnsureRunningInUiThread();
			OnCallHold(new CallEventArgs(call));
		}

		public void held(IVCECall call)
		{
			EnsureRunningInUiThread();
			OnCallHeld(new CallEventArgs(call));
		}

		/// <summary>
		/// Finds the slot from the call or the connection and raises CallEnded before clearing it,
		/// so handlers can still read the slot's state.
		/// </summary>
		public void ended(IVCECall call, MyPhoneLocalConnection localConnection = null)
		{
			EnsureRunningInUiThread();
			lock (_lockObject)
			{
				int slot = INVALID_INDEX;
				if (call != null)
				{
					slot = call.getCallSlot();
				}
				else if (localConnection != null)
				{
					slot = localConnection.AllotedSlotNumber;
				}
				OnCallEnded(new SlotChangedEventArgs(slot));
                
				if (_resetCallSlot)
				{
					if (call != null)
					{
						SetSlotForCall(call, INVALID_INDEX);
					}
					else if (localConnection != null)
					{
						SetSlotForLocalConnection(localConnection, INVALID_INDEX);
					}
				}
				_resetCallSlot = true;

                EventManager.Instance.WriteToOutput("Call ended");
			}
		}

		public void RequestFailed(IVCECall call, int type, int code)
		{
			EnsureRunningInUiThread();
			var slot = call.getCallSlot();
			
            OnCallRequestFailed(new CallRequestFailedEventArgs(slot, type, code));
			// Type 0 frees the slot and type 3 retrieves the call; other types are only reported.
			if (type == 0)
			{
				SetSlotForCall(call, INVALID_INDEX);
			}

			if (type == 3)
			{
				call.retrieve();
			}
		}

		public void RemoteAttachedDataChanged(IVCECall call)
		{
			EnsureRunningInUiThread();
			var callSlot = call.getCallSlot();
			if (callSlot != INVALID_INDEX)
			{
				// The GUID is refreshed from the call so remote attached data shows up in it.
				var cs = _callSlots[callSlot];
				cs.guid.Update(call);
			}
			OnCallRemoteAttachedDataChanged(new CallEventArgs(call));
		}

		/// <summary>
		/// Forwarded only when the call's matching local connection has the WebRTC gateway DN as
		/// its other party; otherwise the message is dropped.
		/// </summary>
		public void message_arrived(IVCECall call, string smsContent)
		{
			EnsureRunningInUiThread();

			if (call.getCallSlot() == INVALID_INDEX)
				return;
			if (DialPadOperationsVM.Instance.CurrentUserProfileInfo == null)
				return;
			if (DialPadOperationsVM.Instance.CurrentUserProfileInfo.SystemParameters == null)
				return;

			var currentCaller = GetLocalConnection(call);

			if (
				currentCaller == null
				|| currentCaller.OtherPartyDn != DialPadOperationsVM.Instance.CurrentUserProfileInfo.SystemParameters.WebRtcGatewayDn
				)
			{
				return;
			}

			OnCallMessageArrived(new CallMessageArrivedEventArgs(call, smsContent));
		}

		/// <summary>
		/// Shows the slot's video view before raising the event; a call without a slot skips the
		/// view.
		/// </summary>
		public void videoOutStarted(IVCECall call, HandleRef wndHandle)
		{
			EnsureRunningInUiThread();
			var cs = GetCallSlotByNumber(call.getCallSlot());
			if (cs != null)
				VideoHelper.Show(cs.VideoVM);
			OnCallVideoOutStarted(new CallVideoWndChangedEventArgs(call, wndHandle));
		}

		public void videoOutStopped(IVCECall call)
		{
			EnsureRunningInUiThread();
			OnCallVideoOutStopped(new CallEventArgs(call));
		}

		public void sipChatSupported(IVCECall call, string clientId)
		{
			EnsureRunningInUiThread();
			var slot = call.getCallSlot();
			if (slot == INVALID_INDEX)
				return;
			// Marks the slot chat-capable, which IsSipChatSupported reads, and stores the client
			// ID in the slot's GUID.
			var cs = _callSlots[slot];
			cs.sipChatSupported = true;
			cs.guid.Update(clientId);
			OnSipChatSupported(new CallEventArgs(call));
		}

		/// <summary>
		/// Attaches the connection to the current slot and replaces any connection already there,
		/// without clearing a slot it held before.
		/// </summary>
		public void SetSlotForLocalConnectionNewParty(MyPhoneLocalConnection localConnection)
		{
			EnsureRunningInUiThread();

			if (_currentSlot != INVALID_INDEX)
			{
				localConnection.AllotedSlotNumber = _currentSlot;
				var cs = _callSlots[_currentSlot];
				cs.localConnection = localConnection;
			}
		}

		/// <summary>
		/// For each slot in order, it first checks whether the slot's call ID is empty and claims
		/// it, then checks whether it matches. A connection that finds neither keeps its previous
		/// slot number.
		/// </summary>
		public void SetSlotOnlyForLocalConnection(MyPhoneLocalConnection localConnection)
		{
			EnsureRunningInUiThread();

			for (var i = 0; i < _callSlots.Count; ++ i)
			{
				if (string.IsNullOrEmpty(_callSlots[i].localConnectionCallId))
				{
					_callSlots[i].localConnectionCallId = localConnection.CallID.ToString(CultureInfo.InvariantCulture);
					localConnection.AllotedSlotNumber = i;
					break;
				}

				if (localConnection.CallID.ToString(CultureInfo.InvariantCulture) == _callSlots[i].localConnectionCallId)
				{
					localConnection.AllotedSlotNumber = i;
					break;
				}
			}
		}

		/// <summary>
		/// Uses the current slot's line, because a CTI connection has no engine line of its own.
		/// </summary>
		public void NewIncomingLocalConnection(MyPhoneLocalConnection localConnection)
		{
			EnsureRunningInUiThread();
			lock (_lockObject)
			{
				var line = GetLineInSlot(_currentSlot);
				newCall(line, null, localConnection);
			}
		}

		public void DropOrRemoveLocalConnection(MyPhoneLocalConnection localConnection)
		{
			EnsureRunningInUiThread();
			lock (_lockObject)
			{
				if (localConnection == null)
					return;
				// The nested lock in ended re-enters the same monitor on this thread, so it does
				// not block.
				ended(null, localConnection);
			}
		}

		public void DropCall(IVCECall call)
		{
			EnsureRunningInUiThread();
			if (call == null)
				return;
			lock (_lockObject)
			{
				var callSlot = call.getCallSlot();
				if (callSlot != INVALID_INDEX)
				{
					// Marking the slot dropped makes the Has... checks treat it as inactive right
					// away.
					_callSlots[callSlot].wasDropped = true;
				}

				// we notify about line slot change here because otherwise
				// it'll flicker between transfer source slot an dest slot
				OnCallEnded(new SlotChangedEventArgs(call.getCallSlot()));
                
				SetSlotForCall(call, INVALID_INDEX);
				call.drop();
                    
			}
		}

		/// <summary>
		/// Returns the engine's result, and false for a null call; HoldCall below works the same
		/// way.
		/// </summary>
		public bool RetrieveCall(IVCECall call)
		{
			EnsureRunningInUiThread();
			lock (_lockObject)
			{
				if (call == null)
					return false;
				if (!call.retrieve())
					return false;
				return true;
			}
		}

		public bool HoldCall(IVCECall call)
		{
			EnsureRunningInUiThread();
			lock (_lockObject)
			{
				if (call == null)
					return false;
				if (!call.hold())
					return false;
				return true;
			}
		}

		/// <summary>
		/// The slot is marked dropped before diverting, and the mark is taken back if the engine
		/// reports failure.
		/// </summary>
		public void DivertCall(IVCECall call, string destination)
		{
			EnsureRunningInUiThread();
			lock (_lockObject)
			{
				if (call == null)
					return;
				var slot = call.getCallSlot();
				if (slot != INVALID_INDEX)
				{
					_callSlots[slot].wasDropped = true;
					var result = call.divert(destination);
					if (result)
					{
						EventManager.Instance.WriteToOutput("Call diverted successfully");
					}
					else
					{
						_callSlots[slot].wasDropped = false;
					}
				}
			}
		}

		/// <summary>
		/// Returns null for INVALID_INDEX or a number past the end; other negative numbers throw
		/// from the indexer.
		/// </summary>
		public CallSlot GetCallSlotByNumber(int slotNumber)
		{
			if(slotNumber == INVALID_INDEX) return null;

			if(slotNumber < _callSlots.Count)
			{
				return _callSlots[slotNumber];
			}

			return null;
		}

		public bool IsMyLocalConnection(string contact)
		{
			// && binds tighter than ||. The result is true either for a CTI match against the
			// physical device's contact, or in any mode when the contact equals the last
			// registered one.
			return IsProfilesUsingCTI && App.PhysicalPhoneDevice != null &&
				   App.PhysicalPhoneDevice.Contact != null &&
				   App.PhysicalPhoneDevice.Contact.ToString() == contact
				   || contact == _registeredContact;
		}

		/// <summary>
		/// Delegate types for the events above; every raiser in this class passes this instance as
		/// sender.
		/// </summary>
		public delegate void AccountsConfigurationChangedEventHandler(object sender);
		public delegate void CallEventHandler(object sender, CallEventArgs e);
		public delegate void CallMessageArrivedEventHandler(object sender, CallMessageArrivedEventArgs e);
		public delegate void CallRequestFailedEventHandler(object sender, CallRequestFailedEventArgs e);
		public delegate void CallVideoWndChangedEventHandler(object sender, CallVideoWndChangedEventArgs e);
		public delegate void ChatBlockedExtensionsChangedEventHandler(object sender, string ChatBlockedExtensions);
		public delegate void ChatStatusChangedEventHandler(object sender, ChatStatusEventArgs e);
		public delegate void ConfigurationChangedEventHandler(object sender);
		public delegate void DropCallEventHandler(object sender, DropCallEventArgs e);
		public delegate void EditContactInfoOptionsEventHandler(object sender, ContactInfoEventArgs e);
		public delegate void LineRegistrationEventHandler(object sender, LineRegistrationEventArgs e);
		public delegate void LineUnRegisteredEventHandler(object sender, LineUnregisteredEventArgs e);
		public delegate void MWIChangedEventHandler(object sender, MessageWaitingIndicatorEventArgs e);
		public delegate void MyCallsActionEventHandler(object sender, MyCallActionEventArgs e);
		public delegate void NewCallEventHandler(object sender, NewCallEventArgs e);
		public delegate void OutgoingCallEventHandler(object sender, OutgoingCallEventArgs e);
		public delegate void PresenceInfoChangedEventHandler(object sender, PresenceInfoChangedEventArgs e);
		/// <summary>
		/// Used only by ReprovisionAsync, which calls it on the UI thread once the line is
		/// confirmed to still exist.
		/// </summary>
		private delegate void ReprovisionAsyncCallback(Profile profile);
		public delegate void RequestMyPhoneLoginEventHandler(object sender);
		public delegate void ShowCallHistoryInfoOptionsEventHandler(object sender, CallHistoryEventArgs e);
		public delegate void ShowContactInfoOptionsEventHandler(object sender, ContactInfoEventArgs e);
		public delegate void ShowControlInViewEventHandler(object sender, ControlInViewEventArgs e);
		public delegate void ShowPresenceInfoOptionsEventHandler(object sender, PresenceInfoEventArgs e);
		public delegate void ShowVoiceMailInfoOptionsEventHandler(object sender, VoiceMailInfoEventargs e);
		public delegate void SlotChangedEventHandler(object sender, SlotChangedEventArgs e);
		public delegate void StartChatEventHandler(object sender, ChatParticipantEventArgs e);
		public delegate void StartGroupChatEventHandler(object sender, GroupChatParticipantEventArgs e);
		public delegate void StartPrivateConferenceEventHandler(object sender, PrivateConferenceMembersEventArgs e);
		public delegate void UpdateCallForwardingEventHandler(object sender);
    }
}
