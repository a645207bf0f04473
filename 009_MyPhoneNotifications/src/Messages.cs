/*
 * Declares the enumerations used by the notification protocol messages. Each is marked with
 * protobuf-net attributes, so the serializer writes and reads a member's integer Value, and the
 * Name strings fix the names in the generated schema. The types hold no state and call nothing.
 * They only assign fixed numbers to call, chat, contact, conference, forwarding, meeting,
 * recording and WebRTC states, error codes and search or capability masks. Most sets have a zero
 * member, some start at 1, and DnType, ConnectionCapabilities and SearchByMask use single-bit
 * values meant to be ORed together.
 */
using System.Collections.Generic;
using ProtoBuf;
using System;

namespace MyPhone.Notifications
{
   /// <summary>
   /// Only the ProtoContract Name and each ProtoEnum Value reach the wire and schema. Renaming a C#
   /// member therefore leaves the encoding alone, while changing a Value makes builds on either
   /// side read the number differently. NoUpdates is 0, which is what default(ActionType) yields.
   /// </summary>
   [ProtoContract(Name = @"ActionType")]
	public enum ActionType
	{
			
		[ProtoEnum(Name = @"NoUpdates", Value = 0)]
		NoUpdates = 0,
			
		[ProtoEnum(Name = @"FullUpdate", Value = 1)]
		FullUpdate = 1,
			
		[ProtoEnum(Name = @"Inserted", Value = 2)]
		Inserted = 2,
			
		[ProtoEnum(Name = @"Updated", Value = 3)]
		Updated = 3,
			
		[ProtoEnum(Name = @"Deleted", Value = 4)]
		Deleted = 4
	}

   /// <summary>
   /// BargeIn is 0, so default(BargeInMode) selects BargeIn rather than Listen or Whisper.
   /// </summary>
   [ProtoContract(Name = @"BargeInMode")]
	public enum BargeInMode
	{
			
		[ProtoEnum(Name = @"BargeIn", Value = 0)]
		BargeIn = 0,
			
		[ProtoEnum(Name = @"Listen", Value = 1)]
		Listen = 1,
			
		[ProtoEnum(Name = @"Whisper", Value = 2)]
		Whisper = 2
	}

   /// <summary>
   /// NoService is 0, so default(CalendarServiceType) means no calendar source; the other values
   /// are sequential alternatives, not flags.
   /// </summary>
   [ProtoContract(Name = @"CalendarServiceType")]
	public enum CalendarServiceType
	{
			
		[ProtoEnum(Name = @"NoService", Value = 0)]
		NoService = 0,
			
		[ProtoEnum(Name = @"Google", Value = 1)]
		Google = 1,
			
		[ProtoEnum(Name = @"Office365", Value = 2)]
		Office365 = 2,
			
		[ProtoEnum(Name = @"Outlook", Value = 3)]
		Outlook = 3,
			
		[ProtoEnum(Name = @"IcsFile", Value = 4)]
		IcsFile = 4,
			
		[ProtoEnum(Name = @"Sollavex", Value = 5)]
		Sollavex = 5
	}

   /// <summary>
   /// AllCalls is 0, so a filter left at its default is unfiltered. Values 1 to 3 each pick one
   /// kind and cannot be combined, since 3 is Outgoing, not Missed | Received.
   /// </summary>
   [ProtoContract(Name = @"CallHistoryType")]
	public enum CallHistoryType
	{
			
		[ProtoEnum(Name = @"AllCalls", Value = 0)]
		AllCalls = 0,
			
		[ProtoEnum(Name = @"Missed", Value = 1)]
		Missed = 1,
			
		[ProtoEnum(Name = @"Received", Value = 2)]
		Received = 2,
			
		[ProtoEnum(Name = @"Outgoing", Value = 3)]
		Outgoing = 3
	}

   /// <summary>
   /// Numbering starts at 1 and no member has 0, so default(CallHistoryViaRole) is an unnamed
   /// value; Enum.IsDefined returns false for it and ToString gives "0".
   /// </summary>
   [ProtoContract(Name = @"CallHistoryViaRole")]
	public enum CallHistoryViaRole
	{
		
		[ProtoEnum(Name = @"ForwardedBy", Value = 1)]
		ForwardedBy = 1,
			
		[ProtoEnum(Name = @"PickedUpFrom", Value = 2)]
		PickedUpFrom = 2,
			
		[ProtoEnum(Name = @"TransferredBy", Value = 3)]
		TransferredBy = 3,
			
		[ProtoEnum(Name = @"JoinedBy", Value = 4)]
		JoinedBy = 4
	}

   /// <summary>
   /// Unknown is 0, so default(CallState) reads as Unknown rather than Initiating; Rerouting, at 5,
   /// is the highest value.
   /// </summary>
   [ProtoContract(Name = @"CallState")]
	public enum CallState
	{
			
		[ProtoEnum(Name = @"Unknown", Value = 0)]
		Unknown = 0,
			
		[ProtoEnum(Name = @"Initiating", Value = 1)]
		Initiating = 1,
			
		[ProtoEnum(Name = @"Routing", Value = 2)]
		Routing = 2,
			
		[ProtoEnum(Name = @"Talking", Value = 3)]
		Talking = 3,
			
		[ProtoEnum(Name = @"Transferring", Value = 4)]
		Transferring = 4,
			
		[ProtoEnum(Name = @"Rerouting", Value = 5)]
		Rerouting = 5
	}

   /// <summary>
   /// CF_Uploading is 0, so default(ChatFileState) is the uploading state, not CF_Available.
   /// </summary>
   [ProtoContract(Name = @"ChatFileState")]
	public enum ChatFileState
	{
			
		[ProtoEnum(Name = @"CF_Uploading", Value = 0)]
		CF_Uploading = 0,
			
		[ProtoEnum(Name = @"CF_Available", Value = 1)]
		CF_Available = 1,
			
		[ProtoEnum(Name = @"CF_Deleted", Value = 2)]
		CF_Deleted = 2
	}

   /// <summary>
   /// Online is 0 and Offline is 4, so an unset default(ChatStatusType) reads as Online, not
   /// offline.
   /// </summary>
   [ProtoContract(Name = @"ChatStatusType")]
	public enum ChatStatusType
	{
			
		[ProtoEnum(Name = @"Online", Value = 0)]
		Online = 0,
			
		[ProtoEnum(Name = @"Away", Value = 1)]
		Away = 1,
			
		[ProtoEnum(Name = @"DoNotDisturb", Value = 2)]
		DoNotDisturb = 2,
			
		[ProtoEnum(Name = @"Invisible", Value = 3)]
		Invisible = 3,
			
		[ProtoEnum(Name = @"Offline", Value = 4)]
		Offline = 4
	}

   /// <summary>
   /// CONNECTED is 0 and DISCONNECTED is 6, so default(ConferenceParticipantStatus) reads as
   /// connected; the values are sequential states, not flags.
   /// </summary>
   [ProtoContract(Name = @"ConferenceParticipantStatus")]
	public enum ConferenceParticipantStatus
	{
			
		[ProtoEnum(Name = @"CONNECTED", Value = 0)]
		CONNECTED = 0,
			
		[ProtoEnum(Name = @"MUTED", Value = 1)]
		MUTED = 1,
			
		[ProtoEnum(Name = @"HELDBYCONFERENCE", Value = 2)]
		HELDBYCONFERENCE = 2,
			
		[ProtoEnum(Name = @"HELDBYPARTICIPANT", Value = 3)]
		HELDBYPARTICIPANT = 3,
			
		[ProtoEnum(Name = @"JOINING", Value = 4)]
		JOINING = 4,
			
		[ProtoEnum(Name = @"FAILEDTOREACH", Value = 5)]
		FAILEDTOREACH = 5,
			
		[ProtoEnum(Name = @"DISCONNECTED", Value = 6)]
		DISCONNECTED = 6
	}

   /// <summary>
   /// Each member other than CC_None is a distinct bit, so a set of capabilities is the OR of
   /// members. For example, CC_Drop | CC_Transfer | CC_BargeIn is 1 + 4 + 16 = 21, and one
   /// capability is tested with (value &amp; CC_Transfer) != 0. There is no [Flags] attribute, so
   /// ToString on 21 prints "21" rather than member names.
   /// </summary>
   [ProtoContract(Name = @"ConnectionCapabilities")]
	public enum ConnectionCapabilities
	{
			
		/// <summary>
		/// Zero sets no bit, so masking a value with any capability it lacks yields CC_None.
		/// </summary>
		[ProtoEnum(Name = @"CC_None", Value = 0)]
		CC_None = 0,
			
		[ProtoEnum(Name = @"CC_Drop", Value = 1)]
		CC_Drop = 1,
			
		[ProtoEnum(Name = @"CC_Divert", Value = 2)]
		CC_Divert = 2,
			
		[ProtoEnum(Name = @"CC_Transfer", Value = 4)]
		CC_Transfer = 4,
			
		[ProtoEnum(Name = @"CC_Pickup", Value = 8)]
		CC_Pickup = 8,
			
		[ProtoEnum(Name = @"CC_BargeIn", Value = 16)]
		CC_BargeIn = 16
	}

   /// <summary>
   /// The three origins run 0 to 2 as alternatives, not bits.
   /// </summary>
   [ProtoContract(Name = @"ContactAddedByEnum")]
	public enum ContactAddedByEnum
	{
			
		/// <summary>
		/// AB_Sollavex is 0, so a contact whose origin field is omitted counts as added by that
		/// source.
		/// </summary>
		[ProtoEnum(Name = @"AB_Sollavex", Value = 0)]
		AB_Sollavex = 0,
			
		[ProtoEnum(Name = @"AB_Crm", Value = 1)]
		AB_Crm = 1,

        [ProtoEnum(Name = @"AB_Office365", Value = 2)]
        AB_Office365 = 2
	}

   /// <summary>
   /// LocalUser is 0, so default(ContactType) is LocalUser; values up to SimpleNumber at 4 are
   /// alternatives, not bits.
   /// </summary>
   [ProtoContract(Name = @"ContactType")]
	public enum ContactType
	{
			
		[ProtoEnum(Name = @"LocalUser", Value = 0)]
		LocalUser = 0,
			
		[ProtoEnum(Name = @"CompanyPhonebook", Value = 1)]
		CompanyPhonebook = 1,
			
		[ProtoEnum(Name = @"PersonalPhonebook", Value = 2)]
		PersonalPhonebook = 2,
			
		[ProtoEnum(Name = @"BridgeExtension", Value = 3)]
		BridgeExtension = 3,
			
		[ProtoEnum(Name = @"SimpleNumber", Value = 4)]
		SimpleNumber = 4
	}

	/// <summary>
	/// Undelivered is 0, so a status never set reads as undelivered, distinct from Failed at 2.
	/// </summary>
	[ProtoContract(Name = @"ChatDeliveryStatus")]
	public enum ChatDeliveryStatus
	{
			
		[ProtoEnum(Name = @"Undelivered", Value = 0)]
		Undelivered = 0,
			
		[ProtoEnum(Name = @"Delivered", Value = 1)]
		Delivered = 1,
			
		[ProtoEnum(Name = @"Failed", Value = 2)]
		Failed = 2
	}

   /// <summary>
   /// This enum shares its name with System.DayOfWeek. Inside MyPhone.Notifications the unqualified
   /// name binds to this type, because types in the enclosing namespace win over using directives,
   /// so code needing the framework type must write System.DayOfWeek. The numbers match the
   /// framework's, Sunday 0 to Saturday 6, so a cast through int converts either way:
   /// (System.DayOfWeek)(int)DayOfWeek.Friday is Friday.
   /// </summary>
   [ProtoContract(Name = @"DayOfWeek")]
	public enum DayOfWeek
	{
			
		[ProtoEnum(Name = @"Sunday", Value = 0)]
		Sunday = 0,
			
		[ProtoEnum(Name = @"Monday", Value = 1)]
		Monday = 1,
			
		[ProtoEnum(Name = @"Tuesday", Value = 2)]
		Tuesday = 2,
			
		[ProtoEnum(Name = @"Wednesday", Value = 3)]
		Wednesday = 3,
			
		[ProtoEnum(Name = @"Thursday", Value = 4)]
		Thursday = 4,
			
		[ProtoEnum(Name = @"Friday", Value = 5)]
		Friday = 5,
			
		[ProtoEnum(Name = @"Saturday", Value = 6)]
		Saturday = 6
	}

   /// <summary>
   /// IdList is 0, so default(DeleteHistoryType) selects IdList rather than All; the values are
   /// alternatives.
   /// </summary>
   [ProtoContract(Name = @"DeleteHistoryType")]
	public enum DeleteHistoryType
	{
			
		[ProtoEnum(Name = @"IdList", Value = 0)]
		IdList = 0,
			
		[ProtoEnum(Name = @"All", Value = 1)]
		All = 1,
			
		[ProtoEnum(Name = @"StartingFrom", Value = 2)]
		StartingFrom = 2,
			
		[ProtoEnum(Name = @"ConnectionIdList", Value = 3)]
		ConnectionIdList = 3
	}

   /// <summary>
   /// Every member after None is a separate bit from 1 to 512, so types can be ORed into a mask.
   /// For example, Queue | RingGroup is 2 + 4 = 6, and all ten bits together make 1023. With no
   /// [Flags] attribute, ToString on a combined value prints the number.
   /// </summary>
   [ProtoContract(Name = @"DnType")]
	public enum DnType
	{
			
		[ProtoEnum(Name = @"None", Value = 0)]
		None = 0,
			
		[ProtoEnum(Name = @"Extension", Value = 1)]
		Extension = 1,
			
		[ProtoEnum(Name = @"Queue", Value = 2)]
		Queue = 2,
			
		[ProtoEnum(Name = @"RingGroup", Value = 4)]
		RingGroup = 4,
			
		[ProtoEnum(Name = @"IVR", Value = 8)]
		IVR = 8,
			
		[ProtoEnum(Name = @"Fax", Value = 16)]
		Fax = 16,
			
		[ProtoEnum(Name = @"Conference", Value = 32)]
		Conference = 32,
			
		[ProtoEnum(Name = @"Parking", Value = 64)]
		Parking = 64,
			
		[ProtoEnum(Name = @"ExternalLine", Value = 128)]
		ExternalLine = 128,
			
		[ProtoEnum(Name = @"SpecialMenu", Value = 256)]
		SpecialMenu = 256,
			
		[ProtoEnum(Name = @"Service", Value = 512)]
		Service = 512
	}

   /// <summary>
   /// Values -1 to -10 are the conference-PIN and forwarding-profile codes, 0 is Success and
   /// positive values are the rest. The Value, not the member's place in the list, sets the number,
   /// so Success sitting after the negatives changes nothing. default(ErrorCodes) is Success.
   /// </summary>
   [ProtoContract(Name = @"ErrorCodes")]
	public enum ErrorCodes
	{
			
		[ProtoEnum(Name = @"ConferenceWithPinDoesNotExist", Value = -1)]
		ConferenceWithPinDoesNotExist = -1,
			
		[ProtoEnum(Name = @"ConferenceWithPinAlreadyExists", Value = -2)]
		ConferenceWithPinAlreadyExists = -2,
			
		[ProtoEnum(Name = @"ConferencePinAndIdDoesNotMatch", Value = -3)]
		ConferencePinAndIdDoesNotMatch = -3,
			
		[ProtoEnum(Name = @"ConferenceAccessDenied", Value = -4)]
		ConferenceAccessDenied = -4,
			
		[ProtoEnum(Name = @"ConferenceIsCancelled", Value = -5)]
		ConferenceIsCancelled = -5,
			
		[ProtoEnum(Name = @"ConferencePinIsReadOnly", Value = -6)]
		ConferencePinIsReadOnly = -6,
			
		[ProtoEnum(Name = @"ConferenceInvalidPin", Value = -7)]
		ConferenceInvalidPin = -7,
			
		[ProtoEnum(Name = @"CannotGeneratePin", Value = -8)]
		CannotGeneratePin = -8,
            
        [ProtoEnum(Name = @"FwdProfileDoesNotExist", Value = -9)]
        FwdProfileDoesNotExist =-9,
        
        [ProtoEnum(Name = @"FwdProfileOverrideExpirationRequired", Value = -10)]
        FwdProfileOverrideExpirationRequired = -10,

        /// <summary>
        /// Success is the only zero, so every other code, negative or positive, is a distinct
        /// error.
        /// </summary>
        [ProtoEnum(Name = @"Success", Value = 0)]
		Success = 0,
			
		[ProtoEnum(Name = @"NoSuchRequest", Value = 1)]
		NoSuchRequest = 1,
			
		[ProtoEnum(Name = @"ExceptionOccured", Value = 2)]
		ExceptionOccured = 2,
			
		[ProtoEnum(Name = @"RequestIsNotSupported", Value = 3)]
		RequestIsNotSupported = 3,
			
		[ProtoEnum(Name = @"ServerIsBusy", Value = 4)]
		ServerIsBusy = 4,
			
		[ProtoEnum(Name = @"BridgeNotFound", Value = 5)]
		BridgeNotFound = 5,
			
		[ProtoEnum(Name = @"CannotCleanOwnExtension", Value = 6)]
		CannotCleanOwnExtension = 6,
			
		[ProtoEnum(Name = @"SetWakeupCallResult", Value = 7)]
		SetWakeupCallResult = 7,
			
		[ProtoEnum(Name = @"ExtensionNotFound", Value = 8)]
		ExtensionNotFound = 8,
			
		[ProtoEnum(Name = @"NoPermission", Value = 9)]
		NoPermission = 9,
			
		/// <summary>
		/// The positive numbering skips 10 and 11 here, then 14 and 15, and later 26 to 29. Those
		/// numbers have no member, so Enum.IsDefined returns false for them.
		/// </summary>
		[ProtoEnum(Name = @"WebMeetingNoEmail", Value = 12)]
		WebMeetingNoEmail = 12,
			
		[ProtoEnum(Name = @"WebMeetingNoAccess", Value = 13)]
		WebMeetingNoAccess = 13,
			
		[ProtoEnum(Name = @"WebMeetingInvalidOrganizer", Value = 16)]
		WebMeetingInvalidOrganizer = 16,
			
		[ProtoEnum(Name = @"WebMeetingInvalidParameters", Value = 17)]
		WebMeetingInvalidParameters = 17,
			
		[ProtoEnum(Name = @"WebMeetingInvalidParticipant", Value = 18)]
		WebMeetingInvalidParticipant = 18,
			
		[ProtoEnum(Name = @"WebMeetingInvalidPin", Value = 19)]
		WebMeetingInvalidPin = 19,
			
		[ProtoEnum(Name = @"WebMeetingAccessDenied", Value = 20)]
		WebMeetingAccessDenied = 20,
			
		[ProtoEnum(Name = @"WebMeetingNotFound", Value = 21)]
		WebMeetingNotFound = 21,
			
		[ProtoEnum(Name = @"WebMeetingCannotDeleteQM", Value = 22)]
		WebMeetingCannotDeleteQM = 22,
			
		[ProtoEnum(Name = @"WebMeetingPinIsReadonly", Value = 23)]
		WebMeetingPinIsReadonly = 23,
			
		[ProtoEnum(Name = @"WebMeetingNumberToCallIsReadonly", Value = 24)]
		WebMeetingNumberToCallIsReadonly = 24,
			
		[ProtoEnum(Name = @"WebMeetingInvalidWmUser", Value = 25)]
		WebMeetingInvalidWmUser = 25,
			
		[ProtoEnum(Name = @"ExtensionEmailRequired", Value = 30)]
		ExtensionEmailRequired = 30,
			
		[ProtoEnum(Name = @"QueueNumberRequired", Value = 31)]
		QueueNumberRequired = 31,
			
		[ProtoEnum(Name = @"ChatIsDisabled", Value = 32)]
		ChatIsDisabled = 32,
			
		[ProtoEnum(Name = @"PersonalContactRequired", Value = 33)]
		PersonalContactRequired = 33,
			
		[ProtoEnum(Name = @"RequiredFieldIsEmpty", Value = 34)]
		RequiredFieldIsEmpty = 34,
			
		[ProtoEnum(Name = @"ContactNotFound", Value = 35)]
		ContactNotFound = 35,
			
		[ProtoEnum(Name = @"ContactIsReadonly", Value = 36)]
		ContactIsReadonly = 36,
			
		[ProtoEnum(Name = @"ActionIsNotAllowed", Value = 37)]
		ActionIsNotAllowed = 37,
			
		[ProtoEnum(Name = @"FileNotFound", Value = 38)]
		FileNotFound = 38,
			
		[ProtoEnum(Name = @"OwnRecordingsDenied", Value = 39)]
		OwnRecordingsDenied = 39,
			
		[ProtoEnum(Name = @"InvalidValue", Value = 40)]
		InvalidValue = 40,
			
		[ProtoEnum(Name = @"InvalidMedia", Value = 41)]
		InvalidMedia = 41,
			
		[ProtoEnum(Name = @"InvalidOperation", Value = 42)]
		InvalidOperation = 42,

		[ProtoEnum(Name = @"OperationFailed", Value = 43)]
		OperationFailed = 43
	}

   /// <summary>
   /// Values start at 1 with no zero member, so default(FPStatusOverrideAction) matches none of the
   /// three actions.
   /// </summary>
   [ProtoContract(Name = @"FPStatusOverrideAction")]
	public enum FPStatusOverrideAction
	{
			
		[ProtoEnum(Name = @"FPOverride_ResetOverrideProfile", Value = 1)]
		FPOverride_ResetOverrideProfile = 1,
			
		[ProtoEnum(Name = @"FPOverride_SetAsOverrideProfile", Value = 2)]
		FPOverride_SetAsOverrideProfile = 2,
			
		[ProtoEnum(Name = @"FPOverride_SetCurrentLeaveOverride", Value = 3)]
		FPOverride_SetCurrentLeaveOverride = 3
	}

   /// <summary>
   /// FD_Disconnect is 0, so an unset forwarding destination reads as disconnect rather than
   /// voicemail.
   /// </summary>
   [ProtoContract(Name = @"ForwardDestinationType")]
	public enum ForwardDestinationType
	{
			
		[ProtoEnum(Name = @"FD_Disconnect", Value = 0)]
		FD_Disconnect = 0,
			
		[ProtoEnum(Name = @"FD_VoiceMail", Value = 1)]
		FD_VoiceMail = 1,
			
		[ProtoEnum(Name = @"FD_Internal", Value = 2)]
		FD_Internal = 2,
			
		[ProtoEnum(Name = @"FD_External", Value = 3)]
		FD_External = 3,
			
		[ProtoEnum(Name = @"FD_Rebound", Value = 4)]
		FD_Rebound = 4,
			
		[ProtoEnum(Name = @"FD_Deflect", Value = 5)]
		FD_Deflect = 5
	}

   /// <summary>
   /// Values run 1 to 7 with no zero member, so default(HoursType) names no hours rule. Each value
   /// is a single choice: 3 is OutOfOfficeHours, not AllHours | OfficeHours.
   /// </summary>
   [ProtoContract(Name = @"HoursType")]
	public enum HoursType
	{
			
		[ProtoEnum(Name = @"AllHours", Value = 1)]
		AllHours = 1,
			
		[ProtoEnum(Name = @"OfficeHours", Value = 2)]
		OfficeHours = 2,
			
		[ProtoEnum(Name = @"OutOfOfficeHours", Value = 3)]
		OutOfOfficeHours = 3,
			
		[ProtoEnum(Name = @"SpecificHours", Value = 4)]
		SpecificHours = 4,
			
		[ProtoEnum(Name = @"SpecificHoursExcludingHolidays", Value = 5)]
		SpecificHoursExcludingHolidays = 5,
			
		[ProtoEnum(Name = @"OutOfSpecificHours", Value = 6)]
		OutOfSpecificHours = 6,
			
		[ProtoEnum(Name = @"OutOfSpecificHoursIncludingHolidays", Value = 7)]
		OutOfSpecificHoursIncludingHolidays = 7
	}

   /// <summary>
   /// UnknownState is 0, so default(LocalConnectionState) reads as unknown rather than ringing.
   /// </summary>
   [ProtoContract(Name = @"LocalConnectionState")]
	public enum LocalConnectionState
	{
			
		[ProtoEnum(Name = @"UnknownState", Value = 0)]
		UnknownState = 0,
			
		[ProtoEnum(Name = @"Ringing", Value = 1)]
		Ringing = 1,
			
		[ProtoEnum(Name = @"Dialing", Value = 2)]
		Dialing = 2,
			
		[ProtoEnum(Name = @"Connected", Value = 3)]
		Connected = 3,
			
		[ProtoEnum(Name = @"WaitingForNewParty", Value = 4)]
		WaitingForNewParty = 4,
			
		[ProtoEnum(Name = @"TryingToTransfer", Value = 5)]
		TryingToTransfer = 5
	}

   /// <summary>
   /// AudioConference is 0, so default(MeetingType) is AudioConference. Mixed is its own value 2,
   /// not AudioConference | WebMeeting, which would be 1.
   /// </summary>
   [ProtoContract(Name = @"MeetingType")]
	public enum MeetingType
	{
			
		[ProtoEnum(Name = @"AudioConference", Value = 0)]
		AudioConference = 0,
			
		[ProtoEnum(Name = @"WebMeeting", Value = 1)]
		WebMeeting = 1,
			
		[ProtoEnum(Name = @"Mixed", Value = 2)]
		Mixed = 2
	}

   /// <summary>
   /// The numbers line up as bits: BOTH_CONNECTIONS is 3, equal to THIS_CONNECTION |
   /// OTHER_CONNECTION (1 | 2), so (value &amp; THIS_CONNECTION) != 0 holds for both 1 and 3. There
   /// is no zero member.
   /// </summary>
   [ProtoContract(Name = @"OptConnectParticipant")]
	public enum OptConnectParticipant
	{
			
		[ProtoEnum(Name = @"THIS_CONNECTION", Value = 1)]
		THIS_CONNECTION = 1,
			
		[ProtoEnum(Name = @"OTHER_CONNECTION", Value = 2)]
		OTHER_CONNECTION = 2,
			
		[ProtoEnum(Name = @"BOTH_CONNECTIONS", Value = 3)]
		BOTH_CONNECTIONS = 3
	}

   /// <summary>
   /// NotDealt is 0, so default(QueueCallDealStatus) is NotDealt; values advance 0 to 2 through
   /// Dealing to Dealt.
   /// </summary>
   [ProtoContract(Name = @"QueueCallDealStatus")]
	public enum QueueCallDealStatus
	{
			
		[ProtoEnum(Name = @"NotDealt", Value = 0)]
		NotDealt = 0,
			
		[ProtoEnum(Name = @"Dealing", Value = 1)]
		Dealing = 1,
			
		[ProtoEnum(Name = @"Dealt", Value = 2)]
		Dealt = 2
	}

   /// <summary>
   /// Start is 0, so default(RecordingAction) is Start, and an action never set carries Start.
   /// </summary>
   [ProtoContract(Name = @"RecordingAction")]
	public enum RecordingAction
	{
			
		[ProtoEnum(Name = @"Start", Value = 0)]
		Start = 0,
			
		[ProtoEnum(Name = @"Stop", Value = 1)]
		Stop = 1,
			
		[ProtoEnum(Name = @"Pause", Value = 2)]
		Pause = 2,
			
		[ProtoEnum(Name = @"Resume", Value = 3)]
		Resume = 3
	}

   /// <summary>
   /// RA_Terminate is 0, so default(RejectAction) is terminate rather than busy or no-answer.
   /// </summary>
   [ProtoContract(Name = @"RejectAction")]
	public enum RejectAction
	{
			
		[ProtoEnum(Name = @"RA_Terminate", Value = 0)]
		RA_Terminate = 0,
			
		[ProtoEnum(Name = @"RA_Busy", Value = 1)]
		RA_Busy = 1,
			
		[ProtoEnum(Name = @"RA_NoAnswer", Value = 2)]
		RA_NoAnswer = 2
	}

   /// <summary>
   /// Members are bits 1 to 16 with no zero member, so fields are chosen by OR. For example,
   /// SBM_FirstName | SBM_LastName | SBM_Number is 1 + 2 + 16 = 19, and all five give 31.
   /// default(SearchByMask) is 0, which selects no field.
   /// </summary>
   [ProtoContract(Name = @"SearchByMask")]
	public enum SearchByMask
	{
			
		[ProtoEnum(Name = @"SBM_FirstName", Value = 1)]
		SBM_FirstName = 1,
			
		[ProtoEnum(Name = @"SBM_LastName", Value = 2)]
		SBM_LastName = 2,
			
		[ProtoEnum(Name = @"SBM_Company", Value = 4)]
		SBM_Company = 4,
			
		[ProtoEnum(Name = @"SBM_Email", Value = 8)]
		SBM_Email = 8,
			
		[ProtoEnum(Name = @"SBM_Number", Value = 16)]
		SBM_Number = 16
	}

   /// <summary>
   /// Values 1 to 3 are single choices, not bits: 3 is Number, not FirstName | LastName. No member
   /// is 0.
   /// </summary>
   [ProtoContract(Name = @"SortContactsBy")]
	public enum SortContactsBy
	{
			
		[ProtoEnum(Name = @"FirstName", Value = 1)]
		FirstName = 1,
			
		[ProtoEnum(Name = @"LastName", Value = 2)]
		LastName = 2,
			
		[ProtoEnum(Name = @"Number", Value = 3)]
		Number = 3
	}

   /// <summary>
   /// VoiceMailFolder is 0, so default(UsersFolder) is VoiceMailFolder.
   /// </summary>
   [ProtoContract(Name = @"UsersFolder")]
	public enum UsersFolder
	{
			
		[ProtoEnum(Name = @"VoiceMailFolder", Value = 0)]
		VoiceMailFolder = 0,
			
		[ProtoEnum(Name = @"RecordingFolder", Value = 1)]
		RecordingFolder = 1,
			
		[ProtoEnum(Name = @"ConfigurationFolder", Value = 2)]
		ConfigurationFolder = 2,
			
		[ProtoEnum(Name = @"GreetingsFolder", Value = 3)]
		GreetingsFolder = 3,
			
		[ProtoEnum(Name = @"NotificationsFolder", Value = 4)]
		NotificationsFolder = 4
	}

   /// <summary>
   /// Webmeeting is 0, so default(WebMeetingProfile) is Webmeeting rather than Webinar.
   /// </summary>
   [ProtoContract(Name = @"WebMeetingProfile")]
	public enum WebMeetingProfile
	{
			
		[ProtoEnum(Name = @"Webmeeting", Value = 0)]
		Webmeeting = 0,
			
		[ProtoEnum(Name = @"Webinar", Value = 1)]
		Webinar = 1
	}

   /// <summary>
   /// Organizer is 0, so default(WebMeetingRole) is Organizer, not Participant, which is 2.
   /// </summary>
   [ProtoContract(Name = @"WebMeetingRole")]
	public enum WebMeetingRole
	{
			
		[ProtoEnum(Name = @"Organizer", Value = 0)]
		Organizer = 0,
			
		[ProtoEnum(Name = @"Moderator", Value = 1)]
		Moderator = 1,
			
		[ProtoEnum(Name = @"Participant", Value = 2)]
		Participant = 2
	}

   /// <summary>
   /// WRTCTerminate is 0 and WRTCInitial is the highest value, 10, so
   /// default(WebRTCEndpointSDPState) reads as terminate, not initial. WRTCOffer to WRTCConfirm are
   /// 1 to 3, and WRTCProcessingOffer to WRTCConfirmed are 6 to 9.
   /// </summary>
   [ProtoContract(Name = @"WebRTCEndpointSDPState")]
	public enum WebRTCEndpointSDPState
	{
			
		[ProtoEnum(Name = @"WRTCTerminate", Value = 0)]
		WRTCTerminate = 0,
			
		[ProtoEnum(Name = @"WRTCOffer", Value = 1)]
		WRTCOffer = 1,
			
		[ProtoEnum(Name = @"WRTCAnswer", Value = 2)]
		WRTCAnswer = 2,
			
		[ProtoEnum(Name = @"WRTCConfirm", Value = 3)]
		WRTCConfirm = 3,
			
		[ProtoEnum(Name = @"WRTCRequestForOffer", Value = 4)]
		WRTCRequestForOffer = 4,
			
		[ProtoEnum(Name = @"WRTCReject", Value = 5)]
		WRTCReject = 5,
			
		[ProtoEnum(Name = @"WRTCProcessingOffer", Value = 6)]
		WRTCProcessingOffer = 6,
			
		[ProtoEnum(Name = @"WRTCPreparingOffer", Value = 7)]
		WRTCPreparingOffer = 7,
			
		[ProtoEnum(Name = @"WRTCAnswerProvided", Value = 8)]
		WRTCAnswerProvided = 8,
			
		[ProtoEnum(Name = @"WRTCConfirmed", Value = 9)]
		WRTCConfirmed = 9,
			
		[ProtoEnum(Name = @"WRTCInitial", Value = 10)]
		WRTCInitial = 10
	}

   /// <summary>
   /// The values combine as two bits: WebRTCHoldState_BOTH is 3, equal to HELD | HOLD (1 | 2), and
   /// NOHOLD is 0. So (value &amp; WebRTCHoldState_HELD) != 0 is true for both 1 and 3.
   /// </summary>
   [ProtoContract(Name = @"WebRTCHoldState")]
	public enum WebRTCHoldState
	{
			
		[ProtoEnum(Name = @"WebRTCHoldState_NOHOLD", Value = 0)]
		WebRTCHoldState_NOHOLD = 0,
			
		[ProtoEnum(Name = @"WebRTCHoldState_HELD", Value = 1)]
		WebRTCHoldState_HELD = 1,
			
		[ProtoEnum(Name = @"WebRTCHoldState_HOLD", Value = 2)]
		WebRTCHoldState_HOLD = 2,
			
		[ProtoEnum(Name = @"WebRTCHoldState_BOTH", Value = 3)]
		WebRTCHoldState_BOTH = 3
	}
}
