/*
 * Carries the state of one extension as a protobuf-net message: identity and contact details,
 * presence, forwarding profiles, calls, conference and web-meeting data, recording rights and push
 * subscriptions, each under a fixed tag. Action and Id are required. The nullable and reference
 * members are omitted from the wire while null. The four bool properties at the end are views over
 * single bits of the OfficeHours integer and are not serialized themselves. Setting one of them
 * rewrites OfficeHours, and the others then read that new value.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace MyPhone.Notifications
{

    [global::ProtoBuf.ProtoContract(Name=@"MyExtensionInfo")]
    public class MyExtensionInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required like Id, so it is written even when it holds its default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        private ActionType? _Action;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private int? _Id;

        /// <summary>
        /// Number, MobileNumber and Email are independent strings; nothing here checks their format
        /// or keeps them consistent with each other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        private string _Number;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"MobileNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string MobileNumber
        {
            get { return _MobileNumber; }
            set { _MobileNumber = value; }
        }
        private string _MobileNumber;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Email", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        private string _Email;

        /// <summary>
        /// Null means no queue status was sent; false is written and read back as a real value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"QueueStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? QueueStatus
        {
            get { return _QueueStatus; }
            set { _QueueStatus = value; }
        }
        private bool? _QueueStatus;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"FirstName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }
        private string _FirstName;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"LastName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }
        private string _LastName;

        /// <summary>
        /// Nested message types such as Registrations, VoiceMails and GroupIds are written
        /// length-prefixed. A null reference omits the field, while a non-null empty object is
        /// still written as a zero-length message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ActiveDevices", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Registrations))]
        public Registrations ActiveDevices
        {
            get { return _ActiveDevices; }
            set { _ActiveDevices = value; }
        }
        private Registrations _ActiveDevices;

        /// <summary>
        /// CurrentProfile holds a plain number, not a reference into MyProfiles; nothing here
        /// checks that it matches one of those profiles.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"CurrentProfile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? CurrentProfile
        {
            get { return _CurrentProfile; }
            set { _CurrentProfile = value; }
        }
        private int? _CurrentProfile;

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"VoiceMailBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(VoiceMails))]
        public VoiceMails VoiceMailBox
        {
            get { return _VoiceMailBox; }
            set { _VoiceMailBox = value; }
        }
        private VoiceMails _VoiceMailBox;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"MyGroups", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(GroupIds))]
        public GroupIds MyGroups
        {
            get { return _MyGroups; }
            set { _MyGroups = value; }
        }
        private GroupIds _MyGroups;

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"MyProfiles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ForwardingProfiles))]
        public ForwardingProfiles MyProfiles
        {
            get { return _MyProfiles; }
            set { _MyProfiles = value; }
        }
        private ForwardingProfiles _MyProfiles;

        /// <summary>
        /// A null DND means the value was not sent, which is different from false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"DND", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? DND
        {
            get { return _DND; }
            set { _DND = value; }
        }
        private bool? _DND;

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"MyCalls", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Calls))]
        public Calls MyCalls
        {
            get { return _MyCalls; }
            set { _MyCalls = value; }
        }
        private Calls _MyCalls;

        /// <summary>
        /// A bit field that the four flag properties at the end of the class read and write: bit 0
        /// (value 1) is UseGlobalOfficeHours, bit 1 (2) AutoSwitchOfficeHours, bit 2 (4)
        /// AutoSwitchQueueLogin, and bit 4 (16) DisableOutboundOutside. Bit 3 (8) is not read by
        /// any of them. Clearing any flag also clears bit 31. A null value reads as
        /// UseGlobalOfficeHours true and the other three false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"OfficeHours", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? OfficeHours
        {
            get { return _OfficeHours; }
            set { _OfficeHours = value; }
        }
        private int? _OfficeHours;

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"ChatStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ChatStatusType? ChatStatus
        {
            get { return _ChatStatus; }
            set { _ChatStatus = value; }
        }
        private ChatStatusType? _ChatStatus;

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"Connections", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(LocalConnections))]
        public LocalConnections Connections
        {
            get { return _Connections; }
            set { _Connections = value; }
        }
        private LocalConnections _Connections;

        /// <summary>
        /// Tags jump from 18 to 20. Tag 19 is not mapped, so a value received under 19 is kept in
        /// the extension object instead of being bound to a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"OtherConnections", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(LocalConnections))]
        public LocalConnections OtherConnections
        {
            get { return _OtherConnections; }
            set { _OtherConnections = value; }
        }
        private LocalConnections _OtherConnections;

        /// <summary>
        /// Same ConferenceParticipants message type that ConferenceState uses for its participant
        /// lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"PrivateConference", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ConferenceParticipants))]
        public ConferenceParticipants PrivateConference
        {
            get { return _PrivateConference; }
            set { _PrivateConference = value; }
        }
        private ConferenceParticipants _PrivateConference;

        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"AllowEditFwRules", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? AllowEditFwRules
        {
            get { return _AllowEditFwRules; }
            set { _AllowEditFwRules = value; }
        }
        private bool? _AllowEditFwRules;

        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"DeskphonePassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string DeskphonePassword
        {
            get { return _DeskphonePassword; }
            set { _DeskphonePassword = value; }
        }
        private string _DeskphonePassword;

        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"MissedCallsCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? MissedCallsCount
        {
            get { return _MissedCallsCount; }
            set { _MissedCallsCount = value; }
        }
        private int? _MissedCallsCount;

        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"WebMeetingMD5Password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string WebMeetingMD5Password
        {
            get { return _WebMeetingMD5Password; }
            set { _WebMeetingMD5Password = value; }
        }
        private string _WebMeetingMD5Password;

        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"WebRtcInboundRules", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(WebRtcInboundRules))]
        public WebRtcInboundRules WebRtcInboundRules
        {
            get { return _WebRtcInboundRules; }
            set { _WebRtcInboundRules = value; }
        }
        private WebRtcInboundRules _WebRtcInboundRules;

        /// <summary>
        /// HasCurrentProfileOverride, CurrentProfileOverride, OverrideExpiresAtUTCTime,
        /// OverrideCurrentStatus and OverrideAttachedData are separate fields. This class does not
        /// check them against each other, so a set flag does not imply that the other values were
        /// sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"HasCurrentProfileOverride", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? HasCurrentProfileOverride
        {
            get { return _HasCurrentProfileOverride; }
            set { _HasCurrentProfileOverride = value; }
        }
        private bool? _HasCurrentProfileOverride;

        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"CurrentProfileOverride", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? CurrentProfileOverride
        {
            get { return _CurrentProfileOverride; }
            set { _CurrentProfileOverride = value; }
        }
        private int? _CurrentProfileOverride;

        /// <summary>
        /// A non-nullable DateTime, so it always holds a value; when unset it stays
        /// default(DateTime), which is DateTime.MinValue. Nothing here checks or converts its Kind.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"OverrideExpiresAtUTCTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::System.DateTime OverrideExpiresAtUTCTime
        {
            get { return _OverrideExpiresAtUTCTime; }
            set { _OverrideExpiresAtUTCTime = value; }
        }
        private global::System.DateTime _OverrideExpiresAtUTCTime;

        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"OverrideCurrentStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string OverrideCurrentStatus
        {
            get { return _OverrideCurrentStatus; }
            set { _OverrideCurrentStatus = value; }
        }
        private string _OverrideCurrentStatus;

        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"OverrideAttachedData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string OverrideAttachedData
        {
            get { return _OverrideAttachedData; }
            set { _OverrideAttachedData = value; }
        }
        private string _OverrideAttachedData;

        /// <summary>
        /// A single string rather than a list; any structure inside it is left to sender and
        /// receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"SharedBlfs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string SharedBlfs
        {
            get { return _SharedBlfs; }
            set { _SharedBlfs = value; }
        }
        private string _SharedBlfs;

        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"QuickMeetingLink", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string QuickMeetingLink
        {
            get { return _QuickMeetingLink; }
            set { _QuickMeetingLink = value; }
        }
        private string _QuickMeetingLink;

        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"WmFriendlyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string WmFriendlyName
        {
            get { return _WmFriendlyName; }
            set { _WmFriendlyName = value; }
        }
        private string _WmFriendlyName;

        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"WmPrivateRooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? WmPrivateRooms
        {
            get { return _WmPrivateRooms; }
            set { _WmPrivateRooms = value; }
        }
        private bool? _WmPrivateRooms;

        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"WmModerateParticipants", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? WmModerateParticipants
        {
            get { return _WmModerateParticipants; }
            set { _WmModerateParticipants = value; }
        }
        private bool? _WmModerateParticipants;

        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"QuickMeetingOpenLink", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string QuickMeetingOpenLink
        {
            get { return _QuickMeetingOpenLink; }
            set { _QuickMeetingOpenLink = value; }
        }
        private string _QuickMeetingOpenLink;

        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"ContactImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string ContactImage
        {
            get { return _ContactImage; }
            set { _ContactImage = value; }
        }
        private string _ContactImage;

        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"CanSeeRecordings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? CanSeeRecordings
        {
            get { return _CanSeeRecordings; }
            set { _CanSeeRecordings = value; }
        }
        private bool? _CanSeeRecordings;

        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"CanDeleteRecordings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? CanDeleteRecordings
        {
            get { return _CanDeleteRecordings; }
            set { _CanDeleteRecordings = value; }
        }
        private bool? _CanDeleteRecordings;

        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"ProvLink", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string ProvLink
        {
            get { return _ProvLink; }
            set { _ProvLink = value; }
        }
        private string _ProvLink;

        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"AllowControlOwnRecordings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? AllowControlOwnRecordings
        {
            get { return _AllowControlOwnRecordings; }
            set { _AllowControlOwnRecordings = value; }
        }
        private bool? _AllowControlOwnRecordings;

        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"Subscriptions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PushSubscriptions))]
        public PushSubscriptions Subscriptions
        {
            get { return _Subscriptions; }
            set { _Subscriptions = value; }
        }
        private PushSubscriptions _Subscriptions;

        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"AllowWebrtcEndpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? AllowWebrtcEndpoint
        {
            get { return _AllowWebrtcEndpoint; }
            set { _AllowWebrtcEndpoint = value; }
        }
        private bool? _AllowWebrtcEndpoint;

        /// <summary>
        /// Tag 45, the highest in this contract. Its UserSettings type carries the blocked chat
        /// users, the same type that RequestUpdateUserSettings sends.
        /// </summary>
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"Settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(UserSettings))]
        public UserSettings Settings
        {
            get { return _Settings; }
            set { _Settings = value; }
        }
        private UserSettings _Settings;

        /// <summary>
        /// Holds fields whose tags this contract does not map, such as 19 or anything above 45, so
        /// they are written back out when the object is serialized again. Storage is created only
        /// when GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Has no ProtoMember, so it is not serialized. It reads bit 0 of OfficeHours, and a null
        /// OfficeHours counts as true. For example, 6 (binary 110) reads false and 7 reads true.
        /// </summary>
        public bool UseGlobalOfficeHours
        {
            get { return OfficeHours.HasValue ? ((OfficeHours.Value & (1)) == 1) : true; }
            set
            {
                if (value)
                {
                    // The lifted | on int? leaves null as null. Null already reads true, so
                    // OfficeHours stays unset; a value such as 6 becomes 7.
                    OfficeHours = OfficeHours | (1);
                }
                else
                {
                    // A null OfficeHours is first treated as 1, the pattern that matches how null
                    // reads, and then bits 0 and 31 are cleared. So null becomes 0 and 7 becomes
                    // 6. After this OfficeHours is no longer null, so the other flags read from
                    // real bits.
                    OfficeHours = (OfficeHours ?? 1) & (0x7FFFFFFE);
                }
            }
        }

        public bool AutoSwitchOfficeHours
        {
            // Reads bit 1, and null reads false. For example, 3 reads true and 5 reads false.
            get { return OfficeHours.HasValue ? ((OfficeHours.Value & (2)) == 2) : false; }
            set
            {
                if (value)
                {
                    // The fallback to 1 keeps UseGlobalOfficeHours reading true when OfficeHours
                    // was null. So null becomes 3 (binary 11), and 4 becomes 6.
                    OfficeHours = (OfficeHours ?? 1) | (2);
                }
                else
                {
                    // The lifted & leaves a null OfficeHours as null, which already reads false.
                    // Otherwise bits 1 and 31 are cleared, so 7 becomes 5.
                    OfficeHours = OfficeHours & (0x7FFFFFFD);
                }
            }
        }

        public bool AutoSwitchQueueLogin
        {
            // Reads bit 2 (value 4), and null reads false. For example, 5 reads true and 3 reads
            // false.
            get { return OfficeHours.HasValue ? ((OfficeHours.Value & (4)) == 4) : false; }
            set
            {
                if (value)
                {
                    // Uses the same fallback to 1 as AutoSwitchOfficeHours, so null becomes 5 and
                    // 2 becomes 6.
                    OfficeHours = (OfficeHours ?? 1) | (4);
                }
                else
                {
                    // Clears bits 2 and 31, and null stays null. For example, 7 becomes 3.
                    OfficeHours = OfficeHours & (0x7FFFFFFB);
                }
            }
        }

        public bool DisableOutboundOutside
        {
            // Reads bit 4 (value 16), and null reads false. For example, 17 reads true and 8 reads
            // false, since bit 3 is not part of any flag here.
            get { return OfficeHours.HasValue ? ((OfficeHours.Value & (16)) == 16) : false; }
            set
            {
                if (value)
                {
                    // Null becomes 17, which is 16 plus the fallback 1, and 3 becomes 19.
                    OfficeHours = (OfficeHours ?? 1) | (16);
                }
                else
                {
                    // Clears bits 4 and 31, and null stays null. For example, 19 becomes 3.
                    OfficeHours = OfficeHours & (0x7FFFFFEF);
                }
            }
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
