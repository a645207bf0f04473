#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace MyPhone.Notifications
{

    using pb = global::ProtoBuf;
    using System.Collections.Generic;

    /// <summary>
    /// Each ProtoMember number below is what goes on the wire, not the property name or its order
    /// in the class. New members need fresh numbers, and a removed number must not be handed to a
    /// different field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RequestSetSharedBlfs")]
    public class RequestSetSharedBlfs : pb::IExtensible
    {
        public RequestSetSharedBlfs() { }

        private string _SharedBlfs;
        /// <summary>
        /// Optional single string. It stays null when the field is absent from the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"SharedBlfs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string SharedBlfs
        {
            get { return _SharedBlfs; }
            set { _SharedBlfs = value; }
        }

        private pb::IExtension extensionObject;
        /// <summary>
        /// Unknown fields read from the wire are kept in this object and written back out on
        /// serialization, so a message from a newer peer round-trips without losing fields this
        /// class does not declare. The object is created lazily, only when the library asks with
        /// createIfMissing set.
        /// </summary>
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"MyWebRTCEndpoint")]
    public class MyWebRTCEndpoint : pb::IExtensible
    {
        public MyWebRTCEndpoint() { }

        /// <summary>
        /// Nullable so that a message built in code but never given an Action can be told apart
        /// from one holding the enum's zero value.
        /// </summary>
        private ActionType? _Action;
        /// <summary>
        /// TwosComplement writes the enum's underlying int as a plain varint. A negative value
        /// costs ten bytes, while small positive values fit in one; for example 1 encodes as one
        /// byte and -1 as ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        /// <summary>
        /// The list is read-only and created up front because the deserializer appends each
        /// repeated entry into the existing instance rather than assigning a new list. An empty
        /// list writes no field 2 at all, so a reader cannot tell "no calls" from "field absent".
        /// </summary>
        private readonly List<WebRTCCall> _Items = new List<WebRTCCall>();
        /// <summary>
        /// Field number 2 is the wire identity of this list. Renaming the property is harmless on
        /// the wire, but changing or reusing the number breaks every peer that already uses it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WebRTCCall> Items
        {
            get { return _Items; }
        }

        private bool? _isWebRTCEnpointRegistered;
        /// <summary>
        /// Optional, so null means "not reported", which is distinct from false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isWebRTCEnpointRegistered", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public bool? isWebRTCEnpointRegistered
        {
            get { return _isWebRTCEnpointRegistered; }
            set { _isWebRTCEnpointRegistered = value; }
        }

        private string _DeviceContact;
        /// <summary>
        /// Optional. It is null unless the sender includes it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"DeviceContact", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string DeviceContact
        {
            get { return _DeviceContact; }
            set { _DeviceContact = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"WebRTCCall")]
    public class WebRTCCall : pb::IExtensible
    {
        public WebRTCCall() { }

        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        private int? _Id;
        /// <summary>
        /// Id has to be present for a call entry to be accepted as complete. Other messages refer
        /// to the same call by this number, such as RequestWebRTCChangeSDPState.Id and
        /// WebRTCTransferCall.Id, so it has to stay stable for the life of the call.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Required, with the same TwosComplement enum encoding as Action.
        /// </summary>
        private WebRTCEndpointSDPState? _sdpType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sdpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WebRTCEndpointSDPState? sdpType
        {
            get { return _sdpType; }
            set { _sdpType = value; }
        }

        private string _other_party_displayname;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"other_party_displayname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string other_party_displayname
        {
            get { return _other_party_displayname; }
            set { _other_party_displayname = value; }
        }

        private string _other_party_number;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"other_party_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string other_party_number
        {
            get { return _other_party_number; }
            set { _other_party_number = value; }
        }

        /// <summary>
        /// Optional, carried alongside the SDP exchange. When it is absent it stays null here, and
        /// no zero is substituted.
        /// </summary>
        private int? _transactionId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"transactionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public int? transactionId
        {
            get { return _transactionId; }
            set { _transactionId = value; }
        }

        /// <summary>
        /// Free-form text passed through as-is. Nothing in this class checks or parses its content.
        /// </summary>
        private string _sdp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"sdp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string sdp
        {
            get { return _sdp; }
            set { _sdp = value; }
        }

        private string _SIPDialogID;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"SIPDialogID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string SIPDialogID
        {
            get { return _SIPDialogID; }
            set { _SIPDialogID = value; }
        }

        /// <summary>
        /// Optional, and null when the sender does not report a hold state.
        /// </summary>
        private WebRTCHoldState? _holdState;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"holdState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public WebRTCHoldState? holdState
        {
            get { return _holdState; }
            set { _holdState = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"RequestWebRTCChangeSDPState")]
    public class RequestWebRTCChangeSDPState : pb::IExtensible
    {
        public RequestWebRTCChangeSDPState() { }

        /// <summary>
        /// Identifies the call whose SDP state is changing. It is the same number space as
        /// WebRTCCall.Id.
        /// </summary>
        private int? _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private WebRTCEndpointSDPState? _sdpType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sdpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WebRTCEndpointSDPState? sdpType
        {
            get { return _sdpType; }
            set { _sdpType = value; }
        }

        private int? _transactionId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"transactionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public int? transactionId
        {
            get { return _transactionId; }
            set { _transactionId = value; }
        }

        private string _sdp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"sdp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string sdp
        {
            get { return _sdp; }
            set { _sdp = value; }
        }

        private string _destination_number;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"destination_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string destination_number
        {
            get { return _destination_number; }
            set { _destination_number = value; }
        }

        private string _CallerDisplayName;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"CallerDisplayName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string CallerDisplayName
        {
            get { return _CallerDisplayName; }
            set { _CallerDisplayName = value; }
        }

        private string _CallerID;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"CallerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string CallerID
        {
            get { return _CallerID; }
            set { _CallerID = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ResponseWebRTCChangeSDPState")]
    public class ResponseWebRTCChangeSDPState : pb::IExtensible
    {
        public ResponseWebRTCChangeSDPState() { }

        /// <summary>
        /// Required. Message and CallId are optional extras, so readers must allow either one to be
        /// null.
        /// </summary>
        private bool? _Success;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? Success
        {
            get { return _Success; }
            set { _Success = value; }
        }

        private string _Message;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// Optional. It is only set when the server has a call number to report back, so readers
        /// must handle null.
        /// </summary>
        private int? _CallId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"CallId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public int? CallId
        {
            get { return _CallId; }
            set { _CallId = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"WebRTCTransferCall")]
    public class WebRTCTransferCall : pb::IExtensible
    {
        public WebRTCTransferCall() { }

        private int? _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _destination;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"destination", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string destination
        {
            get { return _destination; }
            set { _destination = value; }
        }

        /// <summary>
        /// Optional second call number. When it is null, only the destination string describes
        /// where the call goes.
        /// </summary>
        private int? _ToCallId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ToCallId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public int? ToCallId
        {
            get { return _ToCallId; }
            set { _ToCallId = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"RequestRegisterWebRTCEndpoint")]
    public class RequestRegisterWebRTCEndpoint : pb::IExtensible
    {
        public RequestRegisterWebRTCEndpoint() { }

        private bool? _register;
        /// <summary>
        /// Required. True and false are both meaningful, so null must not be sent in place of
        /// false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"register", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? register
        {
            get { return _register; }
            set { _register = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"RequestChangeWebClientPassword")]
    public class RequestChangeWebClientPassword : pb::IExtensible
    {
        public RequestChangeWebClientPassword() { }

        /// <summary>
        /// Both fields are optional strings. This class performs no length or content checks on
        /// them.
        /// </summary>
        private string _OldPassword;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"OldPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string OldPassword
        {
            get { return _OldPassword; }
            set { _OldPassword = value; }
        }

        private string _NewPassword;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"NewPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string NewPassword
        {
            get { return _NewPassword; }
            set { _NewPassword = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request has no fields and the message body alone carries the meaning. An empty payload
    /// is valid.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RequestUnreadMessagesCount")]
    public class RequestUnreadMessagesCount : pb::IExtensible
    {
        public RequestUnreadMessagesCount() { }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"PartyWithUnreadMessages")]
    public class PartyWithUnreadMessages : pb::IExtensible
    {
        public PartyWithUnreadMessages() { }

        private string _Party;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Party", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string Party
        {
            get { return _Party; }
            set { _Party = value; }
        }

        /// <summary>
        /// Nullable because the field is optional. A missing count reads as null, which callers
        /// must not confuse with zero.
        /// </summary>
        private int? _Count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public int? Count
        {
            get { return _Count; }
            set { _Count = value; }
        }

        private int? _IdConversation;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"IdConversation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public int? IdConversation
        {
            get { return _IdConversation; }
            set { _IdConversation = value; }
        }

        private bool? _IsArchived;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"IsArchived", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public bool? IsArchived
        {
            get { return _IsArchived; }
            set { _IsArchived = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ResponseUnreadMessagesCount")]
    public class ResponseUnreadMessagesCount : pb::IExtensible
    {
        public ResponseUnreadMessagesCount() { }

        /// <summary>
        /// Each entry is one party. A reply with no unread messages arrives as an empty list, not
        /// null.
        /// </summary>
        private readonly List<PartyWithUnreadMessages> _Items = new List<PartyWithUnreadMessages>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PartyWithUnreadMessages> Items
        {
            get { return _Items; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"RequestContactsByRef")]
    public class RequestContactsByRef : pb::IExtensible
    {
        public RequestContactsByRef() { }

        /// <summary>
        /// Each element is written as its own varint under field 1. The list is read-only, so
        /// callers add to it and never replace it.
        /// </summary>
        private readonly List<int?> _IntRefs = new List<int?>();
        [global::ProtoBuf.ProtoMember(1, Name = @"IntRefs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int?> IntRefs
        {
            get { return _IntRefs; }
        }

        /// <summary>
        /// A single string, unlike IntRefs, which is repeated. Any splitting into several
        /// references happens outside this class.
        /// </summary>
        private string _StrRefs;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"StrRefs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string StrRefs
        {
            get { return _StrRefs; }
            set { _StrRefs = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"RequestCleanExtension")]
    public class RequestCleanExtension : pb::IExtensible
    {
        public RequestCleanExtension() { }

        private string _TargetExtension;
        /// <summary>
        /// Required. The value names the extension the request acts on, as a string, and is not
        /// converted to a number here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TargetExtension", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TargetExtension
        {
            get { return _TargetExtension; }
            set { _TargetExtension = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"RequestAssignExtension")]
    public class RequestAssignExtension : pb::IExtensible
    {
        public RequestAssignExtension() { }

        private string _TargetExtension;
        /// <summary>
        /// Required. FirstName and LastName are optional and may be left null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TargetExtension", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TargetExtension
        {
            get { return _TargetExtension; }
            set { _TargetExtension = value; }
        }

        private string _FirstName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"FirstName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        private string _LastName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"LastName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"RequestSetWakeupCall")]
    public class RequestSetWakeupCall : pb::IExtensible
    {
        public RequestSetWakeupCall() { }

        private string _TargetExtension;
        /// <summary>
        /// Required, as is When below. Both have to be set before the message is sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TargetExtension", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TargetExtension
        {
            get { return _TargetExtension; }
            set { _TargetExtension = value; }
        }

        /// <summary>
        /// protobuf-net encodes DateTime with its own layout, not as a plain integer, so a non-.NET
        /// peer has to decode that same layout. DateTime cannot be null, which means an unset value
        /// goes out as DateTime.MinValue.
        /// </summary>
        private System.DateTime _When;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"When", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.DateTime When
        {
            get { return _When; }
            set { _When = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"RequestDeleteWakeupCall")]
    public class RequestDeleteWakeupCall : pb::IExtensible
    {
        public RequestDeleteWakeupCall() { }

        private string _TargetExtension;
        /// <summary>
        /// Required and the only field, so the extension number alone selects what is removed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TargetExtension", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TargetExtension
        {
            get { return _TargetExtension; }
            set { _TargetExtension = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request has no fields. The reply comes back as ResponseWakeupCalls.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RequestGetWakeupCalls")]
    public class RequestGetWakeupCalls : pb::IExtensible
    {
        public RequestGetWakeupCalls() { }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"WakeupCall")]
    public class WakeupCall : pb::IExtensible
    {
        public WakeupCall() { }

        private string _ExtensionNumber;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ExtensionNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string ExtensionNumber
        {
            get { return _ExtensionNumber; }
            set { _ExtensionNumber = value; }
        }

        private System.DateTime _When;
        /// <summary>
        /// Not nullable, so a message received without this field leaves When at DateTime.MinValue
        /// rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"When", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public System.DateTime When
        {
            get { return _When; }
            set { _When = value; }
        }

        private string _Status;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ResponseWakeupCalls")]
    public class ResponseWakeupCalls : pb::IExtensible
    {
        public ResponseWakeupCalls() { }

        /// <summary>
        /// Read-only and filled by the deserializer. An empty server reply leaves this as an empty
        /// list, never null.
        /// </summary>
        private readonly List<WakeupCall> _WakeupCalls = new List<WakeupCall>();
        [global::ProtoBuf.ProtoMember(1, Name = @"WakeupCalls", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WakeupCall> WakeupCalls
        {
            get { return _WakeupCalls; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request has no fields. The reply comes back as ResponseOneTimeLogin.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RequestOneTimeLogin")]
    public class RequestOneTimeLogin : pb::IExtensible
    {
        public RequestOneTimeLogin() { }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ResponseOneTimeLogin")]
    public class ResponseOneTimeLogin : pb::IExtensible
    {
        public ResponseOneTimeLogin() { }

        /// <summary>
        /// Required in the contract, so every reply is expected to carry a token. The value is
        /// passed through unchanged.
        /// </summary>
        private string _Token;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Token
        {
            get { return _Token; }
            set { _Token = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"PushSubscriptionData")]
    public class PushSubscriptionData : pb::IExtensible
    {
        public PushSubscriptionData() { }

        private string _DeliveryType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"DeliveryType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string DeliveryType
        {
            get { return _DeliveryType; }
            set { _DeliveryType = value; }
        }

        private string _DestinationAddress;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"DestinationAddress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string DestinationAddress
        {
            get { return _DestinationAddress; }
            set { _DestinationAddress = value; }
        }

        private string _ModelName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ModelName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string ModelName
        {
            get { return _ModelName; }
            set { _ModelName = value; }
        }

        private string _CustomName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"CustomName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string CustomName
        {
            get { return _CustomName; }
            set { _CustomName = value; }
        }

        private string _Instance;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Instance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string Instance
        {
            get { return _Instance; }
            set { _Instance = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"PushSubscription")]
    public class PushSubscription : pb::IExtensible
    {
        public PushSubscription() { }

        /// <summary>
        /// Required, with the same ActionType encoding as MyWebRTCEndpoint.Action.
        /// </summary>
        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Required. It keys the subscription that the Action applies to.
        /// </summary>
        private int? _Id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// A nested message. It is null when the sender omits it, which is possible because it is
        /// optional.
        /// </summary>
        private PushSubscriptionData _Subscription;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Subscription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public PushSubscriptionData Subscription
        {
            get { return _Subscription; }
            set { _Subscription = value; }
        }

        /// <summary>
        /// Not nullable, so an omitted value reads back as DateTime.MinValue.
        /// </summary>
        private System.DateTime _LastActivity;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"LastActivity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public System.DateTime LastActivity
        {
            get { return _LastActivity; }
            set { _LastActivity = value; }
        }

        private pb::IExtension extensionObject;
        pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
