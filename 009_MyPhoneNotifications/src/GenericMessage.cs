/*
 * Holds one protobuf envelope. It carries a MessageId and many optional nested payloads, which
 * protobuf-net reads and writes through the ProtoContract and ProtoMember attributes. Tag 1
 * carries the id. Tags 100 to 192 hold payloads whose types are mostly named Request..., and tags
 * 200 to 239 hold payloads named Response..., Notification... and similar. On reading, the
 * serializer matches each field by its tag number, fills the matching property, and leaves every
 * other payload null. Fields whose tags are not declared here go into the extension object that
 * IExtensible exposes. The properties only get and set; deciding which payload is present and
 * acting on it happens outside this class.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    /// <summary>
    /// The contract Name only labels the message in schemas protobuf-net produces. The encoded
    /// bytes carry no type or property names, so sender and receiver agree purely through the tag
    /// numbers below. protobuf-net creates instances through the implicit parameterless constructor
    /// when reading, so any added constructor must keep one without parameters.
    /// </summary>
    [ProtoContract(Name = "GenericMessage")]
    public class GenericMessage : IExtensible
    {
        /// <summary>
        /// Nullable so that "never set" (null) stays distinct from an id of 0. A message read from
        /// bytes that lack field 1 leaves this null.
        /// </summary>
        private int? _MessageId;
        /// <summary>
        /// The key for tag 1 with varint wire type 0 is the single byte 0x08. TwosComplement writes
        /// a plain varint: 5 becomes 0x05, 300 becomes 0xAC 0x02, and a negative value is
        /// sign-extended and takes ten bytes. IsRequired = true makes protobuf-net write a present
        /// value even when it is 0, rather than skipping it as a default.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "MessageId", DataFormat = DataFormat.TwosComplement)]
        public int? MessageId
        {
            // Returns whatever was last assigned or read. It is null when neither happened.
            get { return _MessageId; }
            set
            {
                // Accepts any int or null without checks. The class does not relate this id to any
                // payload property.
                _MessageId = value;
            }
        }
        /// <summary>
        /// The payload fields start at tag 100. Tags 2 through 99 are not assigned in this class.
        /// </summary>
        private Login _LoginRequest;
        /// <summary>
        /// Tag 100 with wire type 2 (length-delimited, which DataFormat.Default gives a nested
        /// message) makes the key 100*8+2 = 802. That is written as the varint bytes 0xA2 0x06,
        /// followed by a varint byte count and then the Login bytes. The DefaultValue(null) below
        /// matches the unset state, so a null LoginRequest is left out of the output.
        /// </summary>
        [ProtoMember(100, IsRequired = false, Name = "LoginRequest", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Login LoginRequest
        {
            // Null whenever the bytes read contained no field with tag 100.
            get { return _LoginRequest; }
            set
            {
                // Assigning null removes this payload from the next serialization. Assigning an
                // object includes it.
                _LoginRequest = value;
            }
        }
        /// <summary>
        /// Tag 101 gives the key 810, encoded as 0xAA 0x06. A non-null payload is written even if
        /// it has no fields of its own, as three bytes 0xAA 0x06 0x00, so an empty instance and
        /// null differ on the wire.
        /// </summary>
        private Logout _LogoutRequest;
        /// <summary>
        /// IsRequired = false means a reader treats a missing tag 101 as normal and leaves the
        /// property null.
        /// </summary>
        [ProtoMember(101, IsRequired = false, Name = "LogoutRequest", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Logout LogoutRequest
        {
            get { return _LogoutRequest; }
            set
            {
                _LogoutRequest = value;
            }
        }
        /// <summary>
        /// The backing field, the property and the Name string use GetMyInfo, while the payload
        /// type is RequestMyInfo. Only tag 102 (key 0xB2 0x06) reaches the wire, so renaming any of
        /// these leaves the encoding unchanged.
        /// </summary>
        private RequestMyInfo _GetMyInfo;
        [ProtoMember(102, IsRequired = false, Name = "GetMyInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestMyInfo GetMyInfo
        {
            get { return _GetMyInfo; }
            set
            {
                _GetMyInfo = value;
            }
        }
        /// <summary>
        /// Tag 103, key 826, bytes 0xBA 0x06. Changing a tag number breaks decoding against any
        /// peer that still uses the old number.
        /// </summary>
        private RequestChangeStatus _ChangeStatus;
        [ProtoMember(103, IsRequired = false, Name = "ChangeStatus", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestChangeStatus ChangeStatus
        {
            get { return _ChangeStatus; }
            set
            {
                _ChangeStatus = value;
            }
        }
        /// <summary>
        /// Tag 104 (key 0xC2 0x06). Nothing in this class links this request to the LookupResult
        /// property at tag 202. Both are independent optional fields.
        /// </summary>
        private RequestLookupContact _LookupContact;
        [ProtoMember(104, IsRequired = false, Name = "LookupContact", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestLookupContact LookupContact
        {
            get { return _LookupContact; }
            set
            {
                _LookupContact = value;
            }
        }
        /// <summary>
        /// The RequestGetFile payload has its own tag space inside its length prefix. Its field
        /// numbers cannot collide with the tags in this envelope.
        /// </summary>
        private RequestGetFile _GetFile;
        /// <summary>
        /// Tag 105 gives the key 842, encoded as 0xCA 0x06.
        /// </summary>
        [ProtoMember(105, IsRequired = false, Name = "GetFile", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetFile GetFile
        {
            get { return _GetFile; }
            set
            {
                _GetFile = value;
            }
        }
        /// <summary>
        /// Call history uses two separate tags: 106 here and 107 for the count request below. Each
        /// is a distinct nested type, and either or both may be set.
        /// </summary>
        private RequestCallHistory _GetCallHistory;
        [ProtoMember(106, IsRequired = false, Name = "GetCallHistory", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestCallHistory GetCallHistory
        {
            get { return _GetCallHistory; }
            set
            {
                _GetCallHistory = value;
            }
        }
        /// <summary>
        /// Tag 107 pairs by name with the CallHistoryCount property at tag 205. The class itself
        /// does not enforce any such pairing.
        /// </summary>
        private RequestCallHistoryCount _GetCallHistoryCount;
        [ProtoMember(107, IsRequired = false, Name = "GetCallHistoryCount", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestCallHistoryCount GetCallHistoryCount
        {
            get { return _GetCallHistoryCount; }
            set
            {
                _GetCallHistoryCount = value;
            }
        }
        /// <summary>
        /// The property and Name are plural, UpdateFwdProfiles, while the type is the singular
        /// RequestUpdateFwdProfile. Use the names as they stand; tag 108 is what the wire carries.
        /// </summary>
        private RequestUpdateFwdProfile _UpdateFwdProfiles;
        [ProtoMember(108, IsRequired = false, Name = "UpdateFwdProfiles", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestUpdateFwdProfile UpdateFwdProfiles
        {
            get { return _UpdateFwdProfiles; }
            set
            {
                _UpdateFwdProfiles = value;
            }
        }
        /// <summary>
        /// Tag 109. Its results sit in the Extensions property at tag 206 only if whoever builds
        /// the reply sets that property.
        /// </summary>
        private RequestGetExtensions _GetExtensions;
        [ProtoMember(109, IsRequired = false, Name = "GetExtensions", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetExtensions GetExtensions
        {
            get { return _GetExtensions; }
            set
            {
                _GetExtensions = value;
            }
        }
        /// <summary>
        /// Tag 110 gives the key 882, encoded as 0xF2 0x06.
        /// </summary>
        private RequestSendChatMessage _SendChatMessage;
        [ProtoMember(110, IsRequired = false, Name = "SendChatMessage", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSendChatMessage SendChatMessage
        {
            get { return _SendChatMessage; }
            set
            {
                _SendChatMessage = value;
            }
        }
        /// <summary>
        /// Tag 111 gives the key 890, encoded as 0xFA 0x06. This is the last tag whose key keeps
        /// 0x06 as its second byte, because 111*8+2 = 890 is below 896 = 7*128.
        /// </summary>
        private RequestGetMyMessages _GetMyMessages;
        [ProtoMember(111, IsRequired = false, Name = "GetMyMessages", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetMyMessages GetMyMessages
        {
            get { return _GetMyMessages; }
            set
            {
                _GetMyMessages = value;
            }
        }
        /// <summary>
        /// At tag 112 the key is 898, which is at least 896, so the second varint byte rolls over
        /// to 0x07 and the key bytes are 0x82 0x07. The property name MessagesReceived differs from
        /// its type RequestSetChatReceived.
        /// </summary>
        private RequestSetChatReceived _MessagesReceived;
        [ProtoMember(112, IsRequired = false, Name = "MessagesReceived", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSetChatReceived MessagesReceived
        {
            get { return _MessagesReceived; }
            set
            {
                _MessagesReceived = value;
            }
        }
        /// <summary>
        /// A nested payload's length prefix grows with its size. A 100-byte body needs one length
        /// byte, while a 70,000-byte body needs three, because 70,000 lies between 16,384 and
        /// 2,097,152.
        /// </summary>
        private RequestPutFile _PutFile;
        [ProtoMember(113, IsRequired = false, Name = "PutFile", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestPutFile PutFile
        {
            get { return _PutFile; }
            set
            {
                _PutFile = value;
            }
        }
        /// <summary>
        /// The property is SetVMRead, but the type is RequestSetVoiceMailHeard.
        /// </summary>
        private RequestSetVoiceMailHeard _SetVMRead;
        [ProtoMember(114, IsRequired = false, Name = "SetVMRead", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSetVoiceMailHeard SetVMRead
        {
            get { return _SetVMRead; }
            set
            {
                _SetVMRead = value;
            }
        }
        /// <summary>
        /// Tags 115 to 119 cover the call-control payloads: drop, divert, pickup, transfer and
        /// make. Each is its own optional property, not a shared field with a mode switch.
        /// </summary>
        private RequestDropCall _DropCall;
        [ProtoMember(115, IsRequired = false, Name = "DropCall", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestDropCall DropCall
        {
            get { return _DropCall; }
            set
            {
                _DropCall = value;
            }
        }
        /// <summary>
        /// Tag 116. A reader that does not know this tag keeps its bytes in the extension object
        /// instead of failing.
        /// </summary>
        private RequestDivertCall _DivertCall;
        [ProtoMember(116, IsRequired = false, Name = "DivertCall", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestDivertCall DivertCall
        {
            get { return _DivertCall; }
            set
            {
                _DivertCall = value;
            }
        }
        /// <summary>
        /// Tag 117. Decoders accept fields in any order, so this declaration order does not
        /// constrain the sender.
        /// </summary>
        private RequestPickupCall _PickupCall;
        [ProtoMember(117, IsRequired = false, Name = "PickupCall", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestPickupCall PickupCall
        {
            get { return _PickupCall; }
            set
            {
                _PickupCall = value;
            }
        }
        /// <summary>
        /// Tag 118 gives the key 946, encoded as 0xB2 0x07.
        /// </summary>
        private RequestTransferCall _TransferCall;
        [ProtoMember(118, IsRequired = false, Name = "TransferCall", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestTransferCall TransferCall
        {
            get { return _TransferCall; }
            set
            {
                _TransferCall = value;
            }
        }
        /// <summary>
        /// Tag 119 gives the key 954, encoded as 0xBA 0x07.
        /// </summary>
        private RequestMakeCall _MakeCall;
        [ProtoMember(119, IsRequired = false, Name = "MakeCall", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestMakeCall MakeCall
        {
            get { return _MakeCall; }
            set
            {
                _MakeCall = value;
            }
        }
        /// <summary>
        /// Tag 120. Its setter, like the others, stores the value with no validation and no change
        /// notification.
        /// </summary>
        private RequestUpdateContact _UpdateContact;
        [ProtoMember(120, IsRequired = false, Name = "UpdateContact", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestUpdateContact UpdateContact
        {
            get { return _UpdateContact; }
            set
            {
                _UpdateContact = value;
            }
        }
        /// <summary>
        /// Tag 121 carries a RequestChangeConference payload. Active conference data comes back
        /// through ActiveConferences at tag 219 only if a sender fills that property.
        /// </summary>
        private RequestChangeConference _ChangeConference;
        [ProtoMember(121, IsRequired = false, Name = "ChangeConference", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestChangeConference ChangeConference
        {
            get { return _ChangeConference; }
            set
            {
                _ChangeConference = value;
            }
        }
        /// <summary>
        /// Tag 122 pairs by name with SystemParameters at tag 210.
        /// </summary>
        private RequestGetSystemParameters _GetSystemParameters;
        [ProtoMember(122, IsRequired = false, Name = "GetSystemParameters", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetSystemParameters GetSystemParameters
        {
            get { return _GetSystemParameters; }
            set
            {
                _GetSystemParameters = value;
            }
        }
        /// <summary>
        /// Tag 123 gives the key 986, encoded as 0xDA 0x07.
        /// </summary>
        private RequestBargeInCall _BargeInCall;
        [ProtoMember(123, IsRequired = false, Name = "BargeInCall", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestBargeInCall BargeInCall
        {
            get { return _BargeInCall; }
            set
            {
                _BargeInCall = value;
            }
        }
        /// <summary>
        /// The property GetAccessRights carries a RequestConnectionAccessRights. The similarly
        /// typed ResponseConnectionAccessRights appears later under the different name
        /// ConnectionCapabilityMask at tag 214.
        /// </summary>
        private RequestConnectionAccessRights _GetAccessRights;
        [ProtoMember(124, IsRequired = false, Name = "GetAccessRights", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestConnectionAccessRights GetAccessRights
        {
            get { return _GetAccessRights; }
            set
            {
                _GetAccessRights = value;
            }
        }
        /// <summary>
        /// Tag 125. A payload that needs no fields can still be sent: setting an empty instance
        /// writes the key and a zero length, while null writes nothing.
        /// </summary>
        private RequestResetMyMissedCalls _ResetMyMissedCalls;
        [ProtoMember(125, IsRequired = false, Name = "ResetMyMissedCalls", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestResetMyMissedCalls ResetMyMissedCalls
        {
            get { return _ResetMyMissedCalls; }
            set
            {
                _ResetMyMissedCalls = value;
            }
        }
        /// <summary>
        /// The property is DeleteVM and the type is RequestDeleteVoiceMail. The shortened property
        /// name is also the Name string.
        /// </summary>
        private RequestDeleteVoiceMail _DeleteVM;
        [ProtoMember(126, IsRequired = false, Name = "DeleteVM", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestDeleteVoiceMail DeleteVM
        {
            get { return _DeleteVM; }
            set
            {
                _DeleteVM = value;
            }
        }
        /// <summary>
        /// Tag 127 gives the key 1018, encoded as 0xFA 0x07, the last key with second byte 0x07.
        /// </summary>
        private RequestPlayVoiceMail _PlayVM;
        [ProtoMember(127, IsRequired = false, Name = "PlayVM", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestPlayVoiceMail PlayVM
        {
            get { return _PlayVM; }
            set
            {
                _PlayVM = value;
            }
        }
        /// <summary>
        /// Tag 128 gives the key 1026, encoded as 0x82 0x08. Unlike most request properties here,
        /// this Name string ends in Request.
        /// </summary>
        private RequestGetFolder _GetFolderRequest;
        [ProtoMember(128, IsRequired = false, Name = "GetFolderRequest", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetFolder GetFolderRequest
        {
            get { return _GetFolderRequest; }
            set
            {
                _GetFolderRequest = value;
            }
        }
        /// <summary>
        /// Tag 129. It is distinct from DeleteRecording at tag 185, although both delete something.
        /// </summary>
        private RequestDeleteFile _DeleteFile;
        [ProtoMember(129, IsRequired = false, Name = "DeleteFile", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestDeleteFile DeleteFile
        {
            get { return _DeleteFile; }
            set
            {
                _DeleteFile = value;
            }
        }
        /// <summary>
        /// The property is PlayRec and the type is RequestPlayRecording, at tag 130.
        /// </summary>
        private RequestPlayRecording _PlayRec;
        [ProtoMember(130, IsRequired = false, Name = "PlayRec", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestPlayRecording PlayRec
        {
            get { return _PlayRec; }
            set
            {
                _PlayRec = value;
            }
        }
        /// <summary>
        /// Tag 131. The matching-looking ServerTimeResponse sits at tag 218.
        /// </summary>
        private RequestServerTime _ServerTimeRequest;
        [ProtoMember(131, IsRequired = false, Name = "ServerTimeRequest", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestServerTime ServerTimeRequest
        {
            get { return _ServerTimeRequest; }
            set
            {
                _ServerTimeRequest = value;
            }
        }
        /// <summary>
        /// Tag 132 gives the key 1058, encoded as 0xA2 0x08.
        /// </summary>
        private RequestSetQueueStatus _SetQueueStatus;
        [ProtoMember(132, IsRequired = false, Name = "SetQueueStatus", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSetQueueStatus SetQueueStatus
        {
            get { return _SetQueueStatus; }
            set
            {
                _SetQueueStatus = value;
            }
        }
        /// <summary>
        /// The property ScheduleConferenceRequest holds a RequestUpsertScheduledConference. Name
        /// and type differ, and only tag 133 identifies it on the wire.
        /// </summary>
        private RequestUpsertScheduledConference _ScheduleConferenceRequest;
        [ProtoMember(133, IsRequired = false, Name = "ScheduleConferenceRequest", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestUpsertScheduledConference ScheduleConferenceRequest
        {
            get { return _ScheduleConferenceRequest; }
            set
            {
                _ScheduleConferenceRequest = value;
            }
        }
        /// <summary>
        /// The property GetSchedule carries a RequestGetConferenceSchedule at tag 134.
        /// </summary>
        private RequestGetConferenceSchedule _GetSchedule;
        [ProtoMember(134, IsRequired = false, Name = "GetSchedule", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetConferenceSchedule GetSchedule
        {
            get { return _GetSchedule; }
            set
            {
                _GetSchedule = value;
            }
        }
        /// <summary>
        /// Tag 135. The name of a property and its tag must stay paired, because a reader assigns
        /// incoming bytes purely by number.
        /// </summary>
        private RequestCreateConferenceScheduleTemplate _CreateConferenceScheduleTemplate;
        [ProtoMember(135, IsRequired = false, Name = "CreateConferenceScheduleTemplate", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestCreateConferenceScheduleTemplate CreateConferenceScheduleTemplate
        {
            get { return _CreateConferenceScheduleTemplate; }
            set
            {
                _CreateConferenceScheduleTemplate = value;
            }
        }
        /// <summary>
        /// Tag 136 holds RequestJoinCallParticipantsToConference. It is a different property from
        /// JoinCalls at tag 166.
        /// </summary>
        private RequestJoinCallParticipantsToConference _JoinCallParticipantsToConference;
        [ProtoMember(136, IsRequired = false, Name = "JoinCallParticipantsToConference", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestJoinCallParticipantsToConference JoinCallParticipantsToConference
        {
            get { return _JoinCallParticipantsToConference; }
            set
            {
                _JoinCallParticipantsToConference = value;
            }
        }
        /// <summary>
        /// Tag 137. It is separate from RecordingControl at tag 167, which uses the type
        /// RequestControlCallRecording.
        /// </summary>
        private RequestRecordCall _RecordCall;
        [ProtoMember(137, IsRequired = false, Name = "RecordCall", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestRecordCall RecordCall
        {
            get { return _RecordCall; }
            set
            {
                _RecordCall = value;
            }
        }
        /// <summary>
        /// The property GetMyChatParties holds a RequestMyChatParties. The name-matched
        /// MyChatParties property is at tag 220.
        /// </summary>
        private RequestMyChatParties _GetMyChatParties;
        [ProtoMember(138, IsRequired = false, Name = "GetMyChatParties", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestMyChatParties GetMyChatParties
        {
            get { return _GetMyChatParties; }
            set
            {
                _GetMyChatParties = value;
            }
        }
        /// <summary>
        /// Tag 139 gives the key 1114, encoded as 0xDA 0x08.
        /// </summary>
        private RequestDeleteChat _DeleteChat;
        [ProtoMember(139, IsRequired = false, Name = "DeleteChat", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestDeleteChat DeleteChat
        {
            get { return _DeleteChat; }
            set
            {
                _DeleteChat = value;
            }
        }
        /// <summary>
        /// Tag 140 pairs by name with MyRights at tag 221.
        /// </summary>
        private RequestGetMyRights _GetMyRights;
        [ProtoMember(140, IsRequired = false, Name = "GetMyRights", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetMyRights GetMyRights
        {
            get { return _GetMyRights; }
            set
            {
                _GetMyRights = value;
            }
        }
        /// <summary>
        /// Greetings use two request tags, 141 to get and 142 to set. The Greetings property at tag
        /// 222 carries the response type.
        /// </summary>
        private RequestGetGreetings _GetGreetings;
        [ProtoMember(141, IsRequired = false, Name = "GetGreetings", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetGreetings GetGreetings
        {
            get { return _GetGreetings; }
            set
            {
                _GetGreetings = value;
            }
        }
        /// <summary>
        /// Tag 142. Setting both GetGreetings and SetGreetings on one instance encodes both,
        /// because the class places no limit on how many payloads are present.
        /// </summary>
        private RequestSetGreetings _SetGreetings;
        [ProtoMember(142, IsRequired = false, Name = "SetGreetings", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSetGreetings SetGreetings
        {
            get { return _SetGreetings; }
            set
            {
                _SetGreetings = value;
            }
        }
        /// <summary>
        /// Tag 143 gives the key 1146, encoded as 0xFA 0x08.
        /// </summary>
        private RequestPlayVMGreetingOnPhone _PlayVMGreetingOnPhone;
        [ProtoMember(143, IsRequired = false, Name = "PlayVMGreetingOnPhone", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestPlayVMGreetingOnPhone PlayVMGreetingOnPhone
        {
            get { return _PlayVMGreetingOnPhone; }
            set
            {
                _PlayVMGreetingOnPhone = value;
            }
        }
        /// <summary>
        /// Tag 144 gives the key 1154, encoded as 0x82 0x09, where the second byte moves to 0x09.
        /// </summary>
        private RequestRecordVMGreetingFromPhone _RecordVMGreetingFromPhone;
        [ProtoMember(144, IsRequired = false, Name = "RecordVMGreetingFromPhone", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestRecordVMGreetingFromPhone RecordVMGreetingFromPhone
        {
            get { return _RecordVMGreetingFromPhone; }
            set
            {
                _RecordVMGreetingFromPhone = value;
            }
        }
        /// <summary>
        /// The property GetQueueCalls holds a RequestQueueCalls. The count variant uses the next
        /// tag, and the results go to QueueCalls at tag 223.
        /// </summary>
        private RequestQueueCalls _GetQueueCalls;
        [ProtoMember(145, IsRequired = false, Name = "GetQueueCalls", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestQueueCalls GetQueueCalls
        {
            get { return _GetQueueCalls; }
            set
            {
                _GetQueueCalls = value;
            }
        }
        /// <summary>
        /// Tag 146. A count request here has no count response tag of its own in this class, unlike
        /// call history, which pairs 107 with 205.
        /// </summary>
        private RequestQueueCallsCount _GetQueueCallsCount;
        [ProtoMember(146, IsRequired = false, Name = "GetQueueCallsCount", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestQueueCallsCount GetQueueCallsCount
        {
            get { return _GetQueueCallsCount; }
            set
            {
                _GetQueueCallsCount = value;
            }
        }
        /// <summary>
        /// Tag 147. The bulk form sits at tag 149, with DeleteCallHistory at 148 between them,
        /// because declarations follow tag order.
        /// </summary>
        private RequestSetQueueCallData _SetQueueCallData;
        [ProtoMember(147, IsRequired = false, Name = "SetQueueCallData", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSetQueueCallData SetQueueCallData
        {
            get { return _SetQueueCallData; }
            set
            {
                _SetQueueCallData = value;
            }
        }
        /// <summary>
        /// Tag 148 gives the key 1186, encoded as 0xA2 0x09.
        /// </summary>
        private RequestDeleteCallHistory _DeleteCallHistory;
        [ProtoMember(148, IsRequired = false, Name = "DeleteCallHistory", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestDeleteCallHistory DeleteCallHistory
        {
            get { return _DeleteCallHistory; }
            set
            {
                _DeleteCallHistory = value;
            }
        }
        /// <summary>
        /// Tag 149. It is a separate property from SetQueueCallData, so a sender chooses one or the
        /// other, or both.
        /// </summary>
        private RequestSetQueueCallDataBulk _SetQueueCallDataBulk;
        [ProtoMember(149, IsRequired = false, Name = "SetQueueCallDataBulk", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSetQueueCallDataBulk SetQueueCallDataBulk
        {
            get { return _SetQueueCallDataBulk; }
            set
            {
                _SetQueueCallDataBulk = value;
            }
        }
        /// <summary>
        /// Tag 150 gives the key 1202, encoded as 0xB2 0x09.
        /// </summary>
        private RequestUpdateWebRtcInboundRules _UpdateWebRtcInboundRules;
        [ProtoMember(150, IsRequired = false, Name = "UpdateWebRtcInboundRules", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestUpdateWebRtcInboundRules UpdateWebRtcInboundRules
        {
            get { return _UpdateWebRtcInboundRules; }
            set
            {
                _UpdateWebRtcInboundRules = value;
            }
        }
        /// <summary>
        /// The property is SendWelcomeEmail and the type is RequestWelcomeEmail, at tag 151.
        /// </summary>
        private RequestWelcomeEmail _SendWelcomeEmail;
        [ProtoMember(151, IsRequired = false, Name = "SendWelcomeEmail", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestWelcomeEmail SendWelcomeEmail
        {
            get { return _SendWelcomeEmail; }
            set
            {
                _SendWelcomeEmail = value;
            }
        }
        /// <summary>
        /// The property is ConvertToAutoAnswer and the type is RequestAutoAnswerConnection, at tag
        /// 152.
        /// </summary>
        private RequestAutoAnswerConnection _ConvertToAutoAnswer;
        [ProtoMember(152, IsRequired = false, Name = "ConvertToAutoAnswer", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestAutoAnswerConnection ConvertToAutoAnswer
        {
            get { return _ConvertToAutoAnswer; }
            set
            {
                _ConvertToAutoAnswer = value;
            }
        }
        /// <summary>
        /// Tag 153 carries a WebMeetingState rather than a Request-prefixed type, although it sits
        /// in the 100 to 192 block.
        /// </summary>
        private WebMeetingState _UpsertWebMeeting;
        [ProtoMember(153, IsRequired = false, Name = "UpsertWebMeeting", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public WebMeetingState UpsertWebMeeting
        {
            get { return _UpsertWebMeeting; }
            set
            {
                _UpsertWebMeeting = value;
            }
        }
        /// <summary>
        /// Tag 154. The next declared tag is 157, so 155 and 156 are not bound to any property
        /// here.
        /// </summary>
        private RequestGetWebMeetings _GetWebMeetings;
        [ProtoMember(154, IsRequired = false, Name = "GetWebMeetings", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetWebMeetings GetWebMeetings
        {
            get { return _GetWebMeetings; }
            set
            {
                _GetWebMeetings = value;
            }
        }
        /// <summary>
        /// Tag 157. An incoming field numbered 155 or 156 has no property, and the serializer keeps
        /// its bytes in the extension object.
        /// </summary>
        private RequestPutWebMeetingReports _PutWebMeetingReports;
        [ProtoMember(157, IsRequired = false, Name = "PutWebMeetingReports", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestPutWebMeetingReports PutWebMeetingReports
        {
            get { return _PutWebMeetingReports; }
            set
            {
                _PutWebMeetingReports = value;
            }
        }
        /// <summary>
        /// The property is CreatePrivateRoom and the type is RequestWebMeetingPrivateRoom.
        /// PrivateRoom at tag 226 holds the response type.
        /// </summary>
        private RequestWebMeetingPrivateRoom _CreatePrivateRoom;
        [ProtoMember(158, IsRequired = false, Name = "CreatePrivateRoom", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestWebMeetingPrivateRoom CreatePrivateRoom
        {
            get { return _CreatePrivateRoom; }
            set
            {
                _CreatePrivateRoom = value;
            }
        }
        /// <summary>
        /// The property is SendError and the type is RequestWebMeetingError, at tag 159.
        /// </summary>
        private RequestWebMeetingError _SendError;
        [ProtoMember(159, IsRequired = false, Name = "SendError", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestWebMeetingError SendError
        {
            get { return _SendError; }
            set
            {
                _SendError = value;
            }
        }
        /// <summary>
        /// Tag 160 gives the key 1282, encoded as 0x82 0x0A.
        /// </summary>
        private RequestWmReinviteOrganizer _ReinviteOrganizer;
        [ProtoMember(160, IsRequired = false, Name = "ReinviteOrganizer", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestWmReinviteOrganizer ReinviteOrganizer
        {
            get { return _ReinviteOrganizer; }
            set
            {
                _ReinviteOrganizer = value;
            }
        }
        /// <summary>
        /// Tag 161 holds a RequestSetSharedBlfs.
        /// </summary>
        private RequestSetSharedBlfs _SetSharedBlfs;
        [ProtoMember(161, IsRequired = false, Name = "SetSharedBlfs", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSetSharedBlfs SetSharedBlfs
        {
            get { return _SetSharedBlfs; }
            set
            {
                _SetSharedBlfs = value;
            }
        }
        /// <summary>
        /// Tag 162. It is distinct from GetMyMessages at tag 111, with its own request type.
        /// </summary>
        private RequestGetMyLastMessages _GetMyLastMessages;
        [ProtoMember(162, IsRequired = false, Name = "GetMyLastMessages", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetMyLastMessages GetMyLastMessages
        {
            get { return _GetMyLastMessages; }
            set
            {
                _GetMyLastMessages = value;
            }
        }
        /// <summary>
        /// The lowercase names registerWebRTC are kept as they stand in the property and the Name
        /// string. Tag 163 gives the key 1306, encoded as 0x9A 0x0A.
        /// </summary>
        private RequestRegisterWebRTCEndpoint _registerWebRTC;
        [ProtoMember(163, IsRequired = false, Name = "registerWebRTC", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestRegisterWebRTCEndpoint registerWebRTC
        {
            get { return _registerWebRTC; }
            set
            {
                _registerWebRTC = value;
            }
        }
        /// <summary>
        /// The property ChangeSDPState pairs by name with ChangeSDPStateResponse at tag 228.
        /// </summary>
        private RequestWebRTCChangeSDPState _ChangeSDPState;
        [ProtoMember(164, IsRequired = false, Name = "ChangeSDPState", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestWebRTCChangeSDPState ChangeSDPState
        {
            get { return _ChangeSDPState; }
            set
            {
                _ChangeSDPState = value;
            }
        }
        /// <summary>
        /// Tag 165 pairs by name with UnreadMessagesCount at tag 229.
        /// </summary>
        private RequestUnreadMessagesCount _GetUnreadMessagesCount;
        [ProtoMember(165, IsRequired = false, Name = "GetUnreadMessagesCount", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestUnreadMessagesCount GetUnreadMessagesCount
        {
            get { return _GetUnreadMessagesCount; }
            set
            {
                _GetUnreadMessagesCount = value;
            }
        }
        /// <summary>
        /// Tag 166 gives the key 1330, encoded as 0xB2 0x0A.
        /// </summary>
        private RequestJoinCalls _JoinCalls;
        [ProtoMember(166, IsRequired = false, Name = "JoinCalls", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestJoinCalls JoinCalls
        {
            get { return _JoinCalls; }
            set
            {
                _JoinCalls = value;
            }
        }
        /// <summary>
        /// The property RecordingControl holds a RequestControlCallRecording at tag 167.
        /// </summary>
        private RequestControlCallRecording _RecordingControl;
        [ProtoMember(167, IsRequired = false, Name = "RecordingControl", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestControlCallRecording RecordingControl
        {
            get { return _RecordingControl; }
            set
            {
                _RecordingControl = value;
            }
        }
        /// <summary>
        /// The property is ChangeWCPassword and the type is RequestChangeWebClientPassword, at tag
        /// 168.
        /// </summary>
        private RequestChangeWebClientPassword _ChangeWCPassword;
        [ProtoMember(168, IsRequired = false, Name = "ChangeWCPassword", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestChangeWebClientPassword ChangeWCPassword
        {
            get { return _ChangeWCPassword; }
            set
            {
                _ChangeWCPassword = value;
            }
        }
        /// <summary>
        /// Tag 169. Adding a new payload means choosing a tag no peer has used and keeping
        /// IsRequired false, so that messages without it still parse.
        /// </summary>
        private RequestUpdateFavorites _UpdateFavorites;
        [ProtoMember(169, IsRequired = false, Name = "UpdateFavorites", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestUpdateFavorites UpdateFavorites
        {
            get { return _UpdateFavorites; }
            set
            {
                _UpdateFavorites = value;
            }
        }
        /// <summary>
        /// The property GetContactsByRef holds a RequestContactsByRef at tag 170.
        /// </summary>
        private RequestContactsByRef _GetContactsByRef;
        [ProtoMember(170, IsRequired = false, Name = "GetContactsByRef", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestContactsByRef GetContactsByRef
        {
            get { return _GetContactsByRef; }
            set
            {
                _GetContactsByRef = value;
            }
        }
        /// <summary>
        /// Tags 171 and 172 are separate clean and assign requests, each with its own type.
        /// </summary>
        private RequestCleanExtension _CleanExtension;
        [ProtoMember(171, IsRequired = false, Name = "CleanExtension", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestCleanExtension CleanExtension
        {
            get { return _CleanExtension; }
            set
            {
                _CleanExtension = value;
            }
        }
        /// <summary>
        /// Tag 172 gives the key 1378, encoded as 0xE2 0x0A.
        /// </summary>
        private RequestAssignExtension _AssignExtension;
        [ProtoMember(172, IsRequired = false, Name = "AssignExtension", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestAssignExtension AssignExtension
        {
            get { return _AssignExtension; }
            set
            {
                _AssignExtension = value;
            }
        }
        /// <summary>
        /// Wake-up calls use three request tags: 173 to set, 174 to delete and 175 to get. Results
        /// appear under WakeupCalls at tag 230.
        /// </summary>
        private RequestSetWakeupCall _SetWakeupCall;
        [ProtoMember(173, IsRequired = false, Name = "SetWakeupCall", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSetWakeupCall SetWakeupCall
        {
            get { return _SetWakeupCall; }
            set
            {
                _SetWakeupCall = value;
            }
        }
        /// <summary>
        /// Tag 174. Like every payload property here, it is independent of the others.
        /// </summary>
        private RequestDeleteWakeupCall _DeleteWakeupCall;
        [ProtoMember(174, IsRequired = false, Name = "DeleteWakeupCall", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestDeleteWakeupCall DeleteWakeupCall
        {
            get { return _DeleteWakeupCall; }
            set
            {
                _DeleteWakeupCall = value;
            }
        }
        /// <summary>
        /// Tag 175 gives the key 1402, encoded as 0xFA 0x0A.
        /// </summary>
        private RequestGetWakeupCalls _GetWakeupCalls;
        [ProtoMember(175, IsRequired = false, Name = "GetWakeupCalls", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetWakeupCalls GetWakeupCalls
        {
            get { return _GetWakeupCalls; }
            set
            {
                _GetWakeupCalls = value;
            }
        }
        /// <summary>
        /// The property GetOneTimeLogin holds a RequestOneTimeLogin. OneTimeLogin at tag 231 holds
        /// the response type.
        /// </summary>
        private RequestOneTimeLogin _GetOneTimeLogin;
        [ProtoMember(176, IsRequired = false, Name = "GetOneTimeLogin", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestOneTimeLogin GetOneTimeLogin
        {
            get { return _GetOneTimeLogin; }
            set
            {
                _GetOneTimeLogin = value;
            }
        }
        /// <summary>
        /// Tag 177 gives the key 1418, encoded as 0x8A 0x0B.
        /// </summary>
        private RequestUpdatePushSubscriptions _UpdatePushSubscriptions;
        [ProtoMember(177, IsRequired = false, Name = "UpdatePushSubscriptions", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestUpdatePushSubscriptions UpdatePushSubscriptions
        {
            get { return _UpdatePushSubscriptions; }
            set
            {
                _UpdatePushSubscriptions = value;
            }
        }
        /// <summary>
        /// Tag 178 carries a PushSubscriptionData directly, not a Request-prefixed wrapper.
        /// </summary>
        private PushSubscriptionData _RefreshSubscription;
        [ProtoMember(178, IsRequired = false, Name = "RefreshSubscription", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PushSubscriptionData RefreshSubscription
        {
            get { return _RefreshSubscription; }
            set
            {
                _RefreshSubscription = value;
            }
        }
        /// <summary>
        /// Tag 179. Progress for chat files appears as ChatFileProgress at tag 232 if a sender sets
        /// it.
        /// </summary>
        private RequestSendChatFile _SendChatFile;
        [ProtoMember(179, IsRequired = false, Name = "SendChatFile", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSendChatFile SendChatFile
        {
            get { return _SendChatFile; }
            set
            {
                _SendChatFile = value;
            }
        }
        /// <summary>
        /// The property UserTypingChat holds a ChatTyping at tag 180.
        /// </summary>
        private ChatTyping _UserTypingChat;
        [ProtoMember(180, IsRequired = false, Name = "UserTypingChat", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ChatTyping UserTypingChat
        {
            get { return _UserTypingChat; }
            set
            {
                _UserTypingChat = value;
            }
        }
        /// <summary>
        /// The property UpdateWebMeetingParticipants holds a ConferenceState at tag 181.
        /// ConferenceState is the same type name a conference payload might use, but only this tag
        /// selects this property.
        /// </summary>
        private ConferenceState _UpdateWebMeetingParticipants;
        [ProtoMember(181, IsRequired = false, Name = "UpdateWebMeetingParticipants", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ConferenceState UpdateWebMeetingParticipants
        {
            get { return _UpdateWebMeetingParticipants; }
            set
            {
                _UpdateWebMeetingParticipants = value;
            }
        }
        /// <summary>
        /// The property is BlockAnonymous and the type is RequestBlacklistAnonymous, at tag 182.
        /// </summary>
        private RequestBlacklistAnonymous _BlockAnonymous;
        [ProtoMember(182, IsRequired = false, Name = "BlockAnonymous", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestBlacklistAnonymous BlockAnonymous
        {
            get { return _BlockAnonymous; }
            set
            {
                _BlockAnonymous = value;
            }
        }
        /// <summary>
        /// Tag 183. AnonymousClosed at tag 239 carries an AnonymousSessionClosed.
        /// </summary>
        private RequestDisconnectAnonymous _DisconnectAnonymous;
        [ProtoMember(183, IsRequired = false, Name = "DisconnectAnonymous", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestDisconnectAnonymous DisconnectAnonymous
        {
            get { return _DisconnectAnonymous; }
            set
            {
                _DisconnectAnonymous = value;
            }
        }
        /// <summary>
        /// Tag 184 pairs by name with the ResponseRecordings property at tag 234.
        /// </summary>
        private RequestGetRecordings _GetRecordings;
        [ProtoMember(184, IsRequired = false, Name = "GetRecordings", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestGetRecordings GetRecordings
        {
            get { return _GetRecordings; }
            set
            {
                _GetRecordings = value;
            }
        }
        /// <summary>
        /// Tag 185 gives the key 1482, encoded as 0xCA 0x0B.
        /// </summary>
        private RequestDeleteRecording _DeleteRecording;
        [ProtoMember(185, IsRequired = false, Name = "DeleteRecording", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestDeleteRecording DeleteRecording
        {
            get { return _DeleteRecording; }
            set
            {
                _DeleteRecording = value;
            }
        }
        /// <summary>
        /// Tag 186. ConversationInfo at tag 236 holds a ResponseConversationInfo.
        /// </summary>
        private RequestUpdateConversation _UpdateConversation;
        [ProtoMember(186, IsRequired = false, Name = "UpdateConversation", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestUpdateConversation UpdateConversation
        {
            get { return _UpdateConversation; }
            set
            {
                _UpdateConversation = value;
            }
        }
        /// <summary>
        /// Tag 187 pairs by name with the ChatTransferred notification at tag 237.
        /// </summary>
        private RequestTransferChatTo _TransferChatTo;
        [ProtoMember(187, IsRequired = false, Name = "TransferChatTo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestTransferChatTo TransferChatTo
        {
            get { return _TransferChatTo; }
            set
            {
                _TransferChatTo = value;
            }
        }
        /// <summary>
        /// Tag 188 gives the key 1506, encoded as 0xE2 0x0B.
        /// </summary>
        private RequestAgentTakesOverChat _AgentTakesOverChat;
        [ProtoMember(188, IsRequired = false, Name = "AgentTakesOverChat", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestAgentTakesOverChat AgentTakesOverChat
        {
            get { return _AgentTakesOverChat; }
            set
            {
                _AgentTakesOverChat = value;
            }
        }
        /// <summary>
        /// Tag 189 holds a RequestCreateConversation.
        /// </summary>
        private RequestCreateConversation _CreateConversation;
        [ProtoMember(189, IsRequired = false, Name = "CreateConversation", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestCreateConversation CreateConversation
        {
            get { return _CreateConversation; }
            set
            {
                _CreateConversation = value;
            }
        }
        /// <summary>
        /// The property is SendMessageToConversation and the type is
        /// RequestSendChatMessageToConversation, at tag 190.
        /// </summary>
        private RequestSendChatMessageToConversation _SendMessageToConversation;
        [ProtoMember(190, IsRequired = false, Name = "SendMessageToConversation", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestSendChatMessageToConversation SendMessageToConversation
        {
            get { return _SendMessageToConversation; }
            set
            {
                _SendMessageToConversation = value;
            }
        }
        /// <summary>
        /// The property SendChatRating holds a RequestChatRating. ChatRating at tag 238 holds a
        /// NotificationChatRating.
        /// </summary>
        private RequestChatRating _SendChatRating;
        [ProtoMember(191, IsRequired = false, Name = "SendChatRating", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestChatRating SendChatRating
        {
            get { return _SendChatRating; }
            set
            {
                _SendChatRating = value;
            }
        }
        /// <summary>
        /// Tag 192 is the last of the first block, with the key 1538 encoded as 0x82 0x0C. Tags 193
        /// to 199 are not assigned in this class.
        /// </summary>
        private RequestUpdateUserSettings _UpdateUserSettings;
        [ProtoMember(192, IsRequired = false, Name = "UpdateUserSettings", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestUpdateUserSettings UpdateUserSettings
        {
            get { return _UpdateUserSettings; }
            set
            {
                _UpdateUserSettings = value;
            }
        }
        /// <summary>
        /// Tag 200 starts the second block. Its key is 200*8+2 = 1602, written as 0xC2 0x0C. The
        /// type LoginInfo does not follow the Response prefix.
        /// </summary>
        private LoginInfo _LoginResponse;
        [ProtoMember(200, IsRequired = false, Name = "LoginResponse", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LoginInfo LoginResponse
        {
            get { return _LoginResponse; }
            set
            {
                _LoginResponse = value;
            }
        }
        /// <summary>
        /// The property MyInfo holds a MyExtensionInfo at tag 201.
        /// </summary>
        private MyExtensionInfo _MyInfo;
        [ProtoMember(201, IsRequired = false, Name = "MyInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MyExtensionInfo MyInfo
        {
            get { return _MyInfo; }
            set
            {
                _MyInfo = value;
            }
        }
        /// <summary>
        /// Tag 202 holds a ResponseLookup.
        /// </summary>
        private ResponseLookup _LookupResult;
        [ProtoMember(202, IsRequired = false, Name = "LookupResult", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseLookup LookupResult
        {
            get { return _LookupResult; }
            set
            {
                _LookupResult = value;
            }
        }
        /// <summary>
        /// Tag 203 gives the key 1626, encoded as 0xDA 0x0C.
        /// </summary>
        private ResponseFile _FileResult;
        [ProtoMember(203, IsRequired = false, Name = "FileResult", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseFile FileResult
        {
            get { return _FileResult; }
            set
            {
                _FileResult = value;
            }
        }
        /// <summary>
        /// The property CallHistory holds a ResponseCallHistory at tag 204.
        /// </summary>
        private ResponseCallHistory _CallHistory;
        [ProtoMember(204, IsRequired = false, Name = "CallHistory", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseCallHistory CallHistory
        {
            get { return _CallHistory; }
            set
            {
                _CallHistory = value;
            }
        }
        /// <summary>
        /// Tag 205 holds a ResponseCallHistoryCount.
        /// </summary>
        private ResponseCallHistoryCount _CallHistoryCount;
        [ProtoMember(205, IsRequired = false, Name = "CallHistoryCount", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseCallHistoryCount CallHistoryCount
        {
            get { return _CallHistoryCount; }
            set
            {
                _CallHistoryCount = value;
            }
        }
        /// <summary>
        /// The property Extensions holds a ResponseGetExtensions at tag 206.
        /// </summary>
        private ResponseGetExtensions _Extensions;
        [ProtoMember(206, IsRequired = false, Name = "Extensions", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseGetExtensions Extensions
        {
            get { return _Extensions; }
            set
            {
                _Extensions = value;
            }
        }
        /// <summary>
        /// Tag 207 gives the key 1658, encoded as 0xFA 0x0C, the last key with second byte 0x0C.
        /// The class does not decide when an Acknowledge is sent.
        /// </summary>
        private ResponseAcknowledge _Acknowledge;
        [ProtoMember(207, IsRequired = false, Name = "Acknowledge", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseAcknowledge Acknowledge
        {
            get { return _Acknowledge; }
            set
            {
                _Acknowledge = value;
            }
        }
        /// <summary>
        /// Tags 208 and 211 to 213 hold collection types named Groups, Queues, Parkings and IVRs,
        /// not Response-prefixed types.
        /// </summary>
        private Groups _GroupsInfo;
        [ProtoMember(208, IsRequired = false, Name = "GroupsInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Groups GroupsInfo
        {
            get { return _GroupsInfo; }
            set
            {
                _GroupsInfo = value;
            }
        }
        /// <summary>
        /// The property MyChatMessages holds a ResponseMyMessages at tag 209.
        /// </summary>
        private ResponseMyMessages _MyChatMessages;
        [ProtoMember(209, IsRequired = false, Name = "MyChatMessages", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseMyMessages MyChatMessages
        {
            get { return _MyChatMessages; }
            set
            {
                _MyChatMessages = value;
            }
        }
        /// <summary>
        /// Tag 210 gives the key 1682, encoded as 0x92 0x0D.
        /// </summary>
        private ResponseSystemParameters _SystemParameters;
        [ProtoMember(210, IsRequired = false, Name = "SystemParameters", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseSystemParameters SystemParameters
        {
            get { return _SystemParameters; }
            set
            {
                _SystemParameters = value;
            }
        }
        /// <summary>
        /// The property QueuesInfo holds a Queues at tag 211.
        /// </summary>
        private Queues _QueuesInfo;
        [ProtoMember(211, IsRequired = false, Name = "QueuesInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Queues QueuesInfo
        {
            get { return _QueuesInfo; }
            set
            {
                _QueuesInfo = value;
            }
        }
        /// <summary>
        /// The property ParkingsInfo holds a Parkings at tag 212.
        /// </summary>
        private Parkings _ParkingsInfo;
        [ProtoMember(212, IsRequired = false, Name = "ParkingsInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Parkings ParkingsInfo
        {
            get { return _ParkingsInfo; }
            set
            {
                _ParkingsInfo = value;
            }
        }
        /// <summary>
        /// The property IVRsInfo holds an IVRs at tag 213. Use the names as they stand.
        /// </summary>
        private IVRs _IVRsInfo;
        [ProtoMember(213, IsRequired = false, Name = "IVRsInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IVRs IVRsInfo
        {
            get { return _IVRsInfo; }
            set
            {
                _IVRsInfo = value;
            }
        }
        /// <summary>
        /// The property name ConnectionCapabilityMask differs from its type
        /// ResponseConnectionAccessRights, at tag 214.
        /// </summary>
        private ResponseConnectionAccessRights _ConnectionCapabilityMask;
        [ProtoMember(214, IsRequired = false, Name = "ConnectionCapabilityMask", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseConnectionAccessRights ConnectionCapabilityMask
        {
            get { return _ConnectionCapabilityMask; }
            set
            {
                _ConnectionCapabilityMask = value;
            }
        }
        /// <summary>
        /// Tag 215 holds a ResponseExtensionsChanged.
        /// </summary>
        private ResponseExtensionsChanged _ExtensionsChangedEvent;
        [ProtoMember(215, IsRequired = false, Name = "ExtensionsChangedEvent", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseExtensionsChanged ExtensionsChangedEvent
        {
            get { return _ExtensionsChangedEvent; }
            set
            {
                _ExtensionsChangedEvent = value;
            }
        }
        /// <summary>
        /// The property GetFolderResponse holds a ResponseGetFolder at tag 216.
        /// </summary>
        private ResponseGetFolder _GetFolderResponse;
        [ProtoMember(216, IsRequired = false, Name = "GetFolderResponse", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseGetFolder GetFolderResponse
        {
            get { return _GetFolderResponse; }
            set
            {
                _GetFolderResponse = value;
            }
        }
        /// <summary>
        /// Tag 217 gives the key 1738, encoded as 0xCA 0x0D.
        /// </summary>
        private ResponsePhonebookChanged _PhonebookChangedEvent;
        [ProtoMember(217, IsRequired = false, Name = "PhonebookChangedEvent", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponsePhonebookChanged PhonebookChangedEvent
        {
            get { return _PhonebookChangedEvent; }
            set
            {
                _PhonebookChangedEvent = value;
            }
        }
        /// <summary>
        /// The property ServerTimeResponse holds a ResponseServerTime at tag 218.
        /// </summary>
        private ResponseServerTime _ServerTimeResponse;
        [ProtoMember(218, IsRequired = false, Name = "ServerTimeResponse", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseServerTime ServerTimeResponse
        {
            get { return _ServerTimeResponse; }
            set
            {
                _ServerTimeResponse = value;
            }
        }
        /// <summary>
        /// The property ActiveConferences holds a Conferences at tag 219.
        /// </summary>
        private Conferences _ActiveConferences;
        [ProtoMember(219, IsRequired = false, Name = "ActiveConferences", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Conferences ActiveConferences
        {
            get { return _ActiveConferences; }
            set
            {
                _ActiveConferences = value;
            }
        }
        /// <summary>
        /// Tag 220 holds a ResponseMyChatParties.
        /// </summary>
        private ResponseMyChatParties _MyChatParties;
        [ProtoMember(220, IsRequired = false, Name = "MyChatParties", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseMyChatParties MyChatParties
        {
            get { return _MyChatParties; }
            set
            {
                _MyChatParties = value;
            }
        }
        /// <summary>
        /// The property MyRights holds a ResponseGetMyRights at tag 221.
        /// </summary>
        private ResponseGetMyRights _MyRights;
        [ProtoMember(221, IsRequired = false, Name = "MyRights", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseGetMyRights MyRights
        {
            get { return _MyRights; }
            set
            {
                _MyRights = value;
            }
        }
        /// <summary>
        /// Tag 222 gives the key 1778, encoded as 0xF2 0x0D.
        /// </summary>
        private ResponseGreetings _Greetings;
        [ProtoMember(222, IsRequired = false, Name = "Greetings", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseGreetings Greetings
        {
            get { return _Greetings; }
            set
            {
                _Greetings = value;
            }
        }
        /// <summary>
        /// The property QueueCalls holds a ResponseQueueCalls at tag 223.
        /// </summary>
        private ResponseQueueCalls _QueueCalls;
        [ProtoMember(223, IsRequired = false, Name = "QueueCalls", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseQueueCalls QueueCalls
        {
            get { return _QueueCalls; }
            set
            {
                _QueueCalls = value;
            }
        }
        /// <summary>
        /// The property ActiveWebMeetings holds a WebMeetings at tag 224. The next declared tag is
        /// 226.
        /// </summary>
        private WebMeetings _ActiveWebMeetings;
        [ProtoMember(224, IsRequired = false, Name = "ActiveWebMeetings", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public WebMeetings ActiveWebMeetings
        {
            get { return _ActiveWebMeetings; }
            set
            {
                _ActiveWebMeetings = value;
            }
        }
        /// <summary>
        /// Tag 226. No property has tag 225, so such a field lands in the extension object on read.
        /// </summary>
        private ResponseWebMeetingPrivateRoom _PrivateRoom;
        [ProtoMember(226, IsRequired = false, Name = "PrivateRoom", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseWebMeetingPrivateRoom PrivateRoom
        {
            get { return _PrivateRoom; }
            set
            {
                _PrivateRoom = value;
            }
        }
        /// <summary>
        /// The lowercase webRTCEndpoint holds a MyWebRTCEndpoint. Tag 227 gives the key 1818,
        /// encoded as 0x9A 0x0E.
        /// </summary>
        private MyWebRTCEndpoint _webRTCEndpoint;
        [ProtoMember(227, IsRequired = false, Name = "webRTCEndpoint", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MyWebRTCEndpoint webRTCEndpoint
        {
            get { return _webRTCEndpoint; }
            set
            {
                _webRTCEndpoint = value;
            }
        }
        /// <summary>
        /// Tag 228 holds a ResponseWebRTCChangeSDPState.
        /// </summary>
        private ResponseWebRTCChangeSDPState _ChangeSDPStateResponse;
        [ProtoMember(228, IsRequired = false, Name = "ChangeSDPStateResponse", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseWebRTCChangeSDPState ChangeSDPStateResponse
        {
            get { return _ChangeSDPStateResponse; }
            set
            {
                _ChangeSDPStateResponse = value;
            }
        }
        /// <summary>
        /// Tag 229 holds a ResponseUnreadMessagesCount.
        /// </summary>
        private ResponseUnreadMessagesCount _UnreadMessagesCount;
        [ProtoMember(229, IsRequired = false, Name = "UnreadMessagesCount", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseUnreadMessagesCount UnreadMessagesCount
        {
            get { return _UnreadMessagesCount; }
            set
            {
                _UnreadMessagesCount = value;
            }
        }
        /// <summary>
        /// Tag 230 gives the key 1842, encoded as 0xB2 0x0E.
        /// </summary>
        private ResponseWakeupCalls _WakeupCalls;
        [ProtoMember(230, IsRequired = false, Name = "WakeupCalls", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseWakeupCalls WakeupCalls
        {
            get { return _WakeupCalls; }
            set
            {
                _WakeupCalls = value;
            }
        }
        /// <summary>
        /// Tag 231 holds a ResponseOneTimeLogin.
        /// </summary>
        private ResponseOneTimeLogin _OneTimeLogin;
        [ProtoMember(231, IsRequired = false, Name = "OneTimeLogin", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseOneTimeLogin OneTimeLogin
        {
            get { return _OneTimeLogin; }
            set
            {
                _OneTimeLogin = value;
            }
        }
        /// <summary>
        /// Tag 232 holds a NotificationChatFileProgress.
        /// </summary>
        private NotificationChatFileProgress _ChatFileProgress;
        [ProtoMember(232, IsRequired = false, Name = "ChatFileProgress", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public NotificationChatFileProgress ChatFileProgress
        {
            get { return _ChatFileProgress; }
            set
            {
                _ChatFileProgress = value;
            }
        }
        /// <summary>
        /// Tag 233 holds a NotificationC2CState. The property name C2cState and the Name string use
        /// a different letter case from the type.
        /// </summary>
        private NotificationC2CState _C2cState;
        [ProtoMember(233, IsRequired = false, Name = "C2cState", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public NotificationC2CState C2cState
        {
            get { return _C2cState; }
            set
            {
                _C2cState = value;
            }
        }
        /// <summary>
        /// The property shares its name with its type, which C# allows. Within this class, the bare
        /// name ResponseRecordings means the property where a value is expected and the type where
        /// a type is expected.
        /// </summary>
        private ResponseRecordings _ResponseRecordings;
        [ProtoMember(234, IsRequired = false, Name = "ResponseRecordings", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseRecordings ResponseRecordings
        {
            get { return _ResponseRecordings; }
            set
            {
                _ResponseRecordings = value;
            }
        }
        /// <summary>
        /// Tag 235 holds a NotificationConversationRemoved.
        /// </summary>
        private NotificationConversationRemoved _ConversationRemoved;
        [ProtoMember(235, IsRequired = false, Name = "ConversationRemoved", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public NotificationConversationRemoved ConversationRemoved
        {
            get { return _ConversationRemoved; }
            set
            {
                _ConversationRemoved = value;
            }
        }
        /// <summary>
        /// Tag 236 gives the key 1890, encoded as 0xE2 0x0E.
        /// </summary>
        private ResponseConversationInfo _ConversationInfo;
        [ProtoMember(236, IsRequired = false, Name = "ConversationInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResponseConversationInfo ConversationInfo
        {
            get { return _ConversationInfo; }
            set
            {
                _ConversationInfo = value;
            }
        }
        /// <summary>
        /// Tag 237 holds a NotificationChatTransferred.
        /// </summary>
        private NotificationChatTransferred _ChatTransferred;
        [ProtoMember(237, IsRequired = false, Name = "ChatTransferred", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public NotificationChatTransferred ChatTransferred
        {
            get { return _ChatTransferred; }
            set
            {
                _ChatTransferred = value;
            }
        }
        /// <summary>
        /// Tag 238 holds a NotificationChatRating.
        /// </summary>
        private NotificationChatRating _ChatRating;
        [ProtoMember(238, IsRequired = false, Name = "ChatRating", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public NotificationChatRating ChatRating
        {
            get { return _ChatRating; }
            set
            {
                _ChatRating = value;
            }
        }
        /// <summary>
        /// Tag 239 is the highest tag declared here. Its key 1914 is encoded as 0xFA 0x0E, still
        /// two bytes, since two-byte keys reach up to tag 2047.
        /// </summary>
        private AnonymousSessionClosed _AnonymousClosed;
        [ProtoMember(239, IsRequired = false, Name = "AnonymousClosed", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AnonymousSessionClosed AnonymousClosed
        {
            get { return _AnonymousClosed; }
            set
            {
                _AnonymousClosed = value;
            }
        }
        /// <summary>
        /// Stays null until something asks for it with createIfMissing true. When it exists, it
        /// holds fields read from the wire whose tags match no property here, and protobuf-net
        /// writes them back out on serialization.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Hands the field by ref to protobuf-net's Extensible helper, which can create and store
        /// the extension object there when createIfMissing is true. With false and no stored data,
        /// the result is null. Being an explicit interface member, it is reachable only through an
        /// IExtensible reference.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
