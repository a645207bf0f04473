/*
 * Gives a plug-in under test a call handler and extension details. MakeCall and DropCall log "make
 * <destination>" and "drop <id>" to a queue that tests wait on. MakeCall's result comes from the
 * replaceable OnMakeCall delegate, and the Fire overloads raise the phone status and call status
 * events the plug-in subscribed to. Status always reports Connected, and the members outside this
 * path throw NotSupportedException. Call is a CallStatus with settable properties; tests change it
 * and fire it again.
 */
using System;
using System.Collections.Concurrent;
using MyPhonePlugins;

namespace PluginTestHelpers
{
	/// <summary>
	/// The program's side as a plug-in sees it: raises status events and records the requests.
	/// </summary>
	public class FakeCallHandler : IMyPhoneCallHandler, IExtensionInfo
	{
		/// <summary>
		/// A BlockingCollection lets the test thread wait with a timeout for entries added from the
		/// plug-in's thread.
		/// </summary>
		public readonly BlockingCollection<string> Requests = new BlockingCollection<string>();
		/// <summary>
		/// By default destination "200" gives a Dialing call with CallID "c-200". Tests can replace
		/// the delegate, for example with one that throws.
		/// </summary>
		public Func<string, CallStatus> OnMakeCall = n => new Call { CallID = "c-" + n, State = CallState.Dialing };

		public event CallInfoHandler OnCallStatusChanged;
		public event MyPhoneStatusHandler OnMyPhoneStatusChanged;
		public event EventHandler<CurrentProfileChangedEventArgs> CurrentProfileChanged;
		public event EventHandler<ProfileExtendedStatusChangedEventArgs> ProfileExtendedStatusChanged;

		public string Number { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }

		/// <summary>
		/// Raising an event with no subscriber throws NullReferenceException, so Fire must come
		/// after the plug-in has been initialized with this handler.
		/// </summary>
		public void Fire(MyPhoneStatus status) { OnMyPhoneStatusChanged(this, status); }
		public void Fire(CallStatus call) { OnCallStatusChanged(this, call); }

		public CallStatus MakeCall(string destination)
		{
			// The entry is added before OnMakeCall runs, so it is logged even when the delegate
			// throws.
			Requests.Add("make " + destination);
			return OnMakeCall(destination);
		}
		public void DropCall(string callId) { Requests.Add("drop " + callId); }

		/// <summary>
		/// A plug-in that reaches any of these members makes its test fail with
		/// NotSupportedException.
		/// </summary>
		public CallStatus[] ActiveCalls { get { throw new NotSupportedException(); } }
		public UserProfileStatus[] Profiles { get { throw new NotSupportedException(); } }
		public MyPhoneStatus Status { get { return MyPhoneStatus.Connected; } }
		public CallStatus MakeCall(string destination, MakeCallOptions options) { throw new NotSupportedException(); }
		public CallStatus BeginTransfer(string callId, string destination) { throw new NotSupportedException(); }
		public void BlindTransfer(string callId, string destination) { throw new NotSupportedException(); }
		public void CancelTransfer(string callId) { throw new NotSupportedException(); }
		public void CompleteTransfer(string callId) { throw new NotSupportedException(); }
		public void Activate(string callId) { throw new NotSupportedException(); }
		public void ActivateEx(string callId, ActivateOptions options) { throw new NotSupportedException(); }
		public void Hold(string callId, bool holdOn) { throw new NotSupportedException(); }
		public void Mute(string callId) { throw new NotSupportedException(); }
		public void SendDTMF(string callId, string dtmf) { throw new NotSupportedException(); }
		public void SetQueueLoginStatus(bool loggedIn) { throw new NotSupportedException(); }
		public void SetActiveProfile(int ProfileId) { throw new NotSupportedException(); }
		public void SetProfileExtendedStatus(int ProfileId, string status) { throw new NotSupportedException(); }
		public void Show(Views view, ShowOptions options) { throw new NotSupportedException(); }
	}

	/// <summary>
	/// Tests keep one instance, change State and fire it again to move the same call through its
	/// states.
	/// </summary>
	public class Call : CallStatus
	{
		public string CallID { get; set; }
		public bool Incoming { get; set; }
		public CallState State { get; set; }
		public string OtherPartyNumber { get; set; }
		public string OtherPartyName { get; set; }
		public OriginatorType OriginatorType { get; set; }
		public string Originator { get; set; }
		public string OriginatorName { get; set; }
		public bool IsHold { get; set; }
		public bool IsMuted { get; set; }
	}
}
