/*
 * Defines protobuf-net message contracts for group lists, group identifiers with permission flags,
 * call participants and local connections, each starting with an Action of ActionType followed by
 * numbered fields. Groups, GroupIds and CallParticipants each pair an Action with an Items list of
 * their element type, so a batch of entries travels as one message. Every class implements
 * IExtensible and keeps a lazily created extension object, where protobuf-net stores fields it
 * does not recognise when reading a message. Groups and LocalConnection override ToString to build
 * multi-line text summaries. LocalConnection also derives a call key string and makes
 * field-by-field copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ProtoBuf;
using System.ComponentModel;

namespace MyPhone.Notifications
{
    /// <summary>
    /// The contract name and the member tag numbers fix the wire layout. Renumbering or reusing a
    /// tag breaks compatibility with peers already exchanging this message, while renaming a C#
    /// property does not affect the binary encoding.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Groups")]
    public class Groups : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for Action; it is null until set or read from the wire.
        /// </summary>
        private ActionType? _Action;
        /// <summary>
        /// Tag 1, marked required in the contract. TwosComplement encodes the enum's integer value
        /// as a plain varint, so negative values take ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        /// <summary>
        /// Created once and never replaced, so Items is never null. It starts empty on a fresh
        /// instance.
        /// </summary>
        private readonly List<Group> _Items = new List<Group>();
        /// <summary>
        /// Has a getter only, so protobuf-net appends deserialized Group entries to this existing
        /// list instead of assigning a new one. Repeated reads into the same instance therefore
        /// accumulate entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"Items")]
        public List<Group> Items
        {
            get { return _Items; }
        }

        /// <summary>
        /// Three states matter to ToString: true, false and null each produce a different source
        /// line.
        /// </summary>
        private bool? _FromLocalPbx;
        /// <summary>
        /// Tag 3, marked required like Action. Its value decides whether RemotePbx and BridgeNumber
        /// are shown in ToString.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"FromLocalPbx", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? FromLocalPbx
        {
            get { return _FromLocalPbx; }
            set { _FromLocalPbx = value; }
        }

        private string _RemotePbx;
        /// <summary>
        /// Optional tag 4, defaulting to null. ToString prints it only when FromLocalPbx is false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"RemotePbx", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string RemotePbx
        {
            get { return _RemotePbx; }
            set { _RemotePbx = value; }
        }

        private string _BridgeNumber;
        /// <summary>
        /// Optional tag 5. ToString prints it after RemotePbx, labelled as BridgeId.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"BridgeNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string BridgeNumber
        {
            get { return _BridgeNumber; }
            set { _BridgeNumber = value; }
        }

        private bool? _IsConnected;
        /// <summary>
        /// Optional flag at tag 6. Null means the flag was not sent, which is distinct from false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"IsConnected", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? IsConnected
        {
            get { return _IsConnected; }
            set { _IsConnected = value; }
        }

        private bool? _IsAllowed;
        /// <summary>
        /// Optional flag at tag 7. As with IsConnected, null keeps "not sent" apart from false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"IsAllowed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? IsAllowed
        {
            get { return _IsAllowed; }
            set { _IsAllowed = value; }
        }

        private string _Prefix;
        /// <summary>
        /// Optional string at tag 8, defaulting to null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Prefix", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }

        /// <summary>
        /// Starts null. It is created only when protobuf-net asks with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation, so it is reachable only through the interface. It
        /// passes the field by reference so the shared helper can create and store the extension
        /// object lazily.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Builds a readable multi-line summary: a source line, the action, the group count, then
        /// one line for each group in Items order.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Has no line break, so the source text below continues on the same first line, for
            // example "Groups: from local PBX".
            sb.Append("Groups: ");
            // Comparing the nullable bool with == true or == false sends null to the final branch
            // instead of throwing.
            if(this.FromLocalPbx == true)
            {
                sb.AppendLine("from local PBX");
            }

            else if(this.FromLocalPbx == false)
            {
                // A null RemotePbx or BridgeNumber formats as empty text, giving for example "from
                // '' PBX, BridgeId=".
                sb.AppendFormat("from '{0}' PBX, BridgeId={1}", RemotePbx, BridgeNumber).AppendLine();
            }

            else
            {
                // Reached only when FromLocalPbx is null.
                sb.AppendLine("from undefined");
            }

            // A null Action formats as an empty string, so the line reads "ActionType = " with
            // nothing after it.
            sb.AppendLine("ActionType = " + this.Action.ToString());
            // Counts only the entries in Items. An empty list prints "Groups count = 0" and the
            // loop below adds nothing.
            sb.AppendLine("Groups count = " + this.Items.Count.ToString());
            foreach (Group g in this.Items)
            {
                // Member details need both Members and its Items present. Either missing selects
                // the short form so that nothing null is dereferenced.
                if (g.Members == null || g.Members.Items == null)
                {
                    // A null group name prints as the literal "null". For example, Id 5 with no
                    // name gives "Group Id=5, name=null, Action=" followed by the action.
                    sb.AppendFormat("Group Id={0}, name={1}, Action={2}", g.Id, g.Name ?? "null", g.Action).AppendLine();
                }
                else
                {
                    // Adds the member count and the members' own action to the short form.
                    sb.AppendFormat("Group Id={0}, name={1}, Action={2}, Members.Count={3}, Members.Action={4}", g.Id, g.Name ?? "null", g.Action, g.Members.Items.Count, g.Members.Action).AppendLine();
                }
            }
            // Every line, including the last, ends with a line break.
            return sb.ToString();
        }
    }

    /// <summary>
    /// Identifies one group by Id together with an Action and a set of optional permission and
    /// visibility flags. Each flag is a nullable bool, so an unsent flag reads as null and not as
    /// false.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"GroupId")]
    public class GroupId : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Set from tag 1, which, as in the other contracts, is marked required.
        /// </summary>
        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        private int? _Id;
        /// <summary>
        /// Tag 2, marked required. TwosComplement stores the number as a plain varint, so negative
        /// ids cost ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Name;
        /// <summary>
        /// Optional name at tag 3, null when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private bool? _AllowChangePresence;
        /// <summary>
        /// Tags 4 through 10 are independent optional flags with no cross-checks between them in
        /// this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"AllowChangePresence", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? AllowChangePresence
        {
            get { return _AllowChangePresence; }
            set { _AllowChangePresence = value; }
        }

        private bool? _ShowGroupMembers;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"ShowGroupMembers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? ShowGroupMembers
        {
            get { return _ShowGroupMembers; }
            set { _ShowGroupMembers = value; }
        }

        private bool? _ShowGroupCalls;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ShowGroupCalls", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? ShowGroupCalls
        {
            get { return _ShowGroupCalls; }
            set { _ShowGroupCalls = value; }
        }

        private bool? _ShowMyPresence;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"ShowMyPresence", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? ShowMyPresence
        {
            get { return _ShowMyPresence; }
            set { _ShowMyPresence = value; }
        }

        private bool? _ShowMyCalls;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"ShowMyCalls", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? ShowMyCalls
        {
            get { return _ShowMyCalls; }
            set { _ShowMyCalls = value; }
        }

        private bool? _PerformOperations;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"PerformOperations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? PerformOperations
        {
            get { return _PerformOperations; }
            set { _PerformOperations = value; }
        }

        private bool? _AssignClearOperations;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"AssignClearOperations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? AssignClearOperations
        {
            get { return _AssignClearOperations; }
            set { _AssignClearOperations = value; }
        }

        /// <summary>
        /// Same lazy extension storage as in Groups, kept per instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Batches GroupId entries under a single Action.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"GroupIds")]
    public class GroupIds : global::ProtoBuf.IExtensible
    {
        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        /// <summary>
        /// Readonly and created once, so deserialization appends to it and Items is never null.
        /// </summary>
        private readonly List<GroupId> _Items = new List<GroupId>();
        [global::ProtoBuf.ProtoMember(2, Name = @"Items")]
        public List<GroupId> Items
        {
            get { return _Items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One call participant: an Id plus optional caller name and caller id strings, under an
    /// Action.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CallParticipant")]
    public class CallParticipant : global::ProtoBuf.IExtensible
    {
        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        private int? _Id;
        /// <summary>
        /// Required tag 2, encoded the same way as the other integer ids.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _CallerName;
        /// <summary>
        /// Tags 3 and 4 are optional strings. When absent they read back as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"CallerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string CallerName
        {
            get { return _CallerName; }
            set { _CallerName = value; }
        }

        private string _CallerID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"CallerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string CallerID
        {
            get { return _CallerID; }
            set { _CallerID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Batches CallParticipant entries under one Action.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CallParticipants")]
    public class CallParticipants : global::ProtoBuf.IExtensible
    {
        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        /// <summary>
        /// The list is only ever appended to by protobuf-net, so it starts empty and is never null.
        /// </summary>
        private readonly List<CallParticipant> _Items = new List<CallParticipant>();
        [global::ProtoBuf.ProtoMember(2, Name = @"Items")]
        public List<CallParticipant> Items
        {
            get { return _Items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// State of one connection at a local endpoint: call and leg numbers, connection state,
    /// originator, other party and owner details, timing and recording flags. Tags run from 1 to
    /// 32, and ToString, CalcCallIdStr and Clone all read these properties.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"LocalConnection")]
    public class LocalConnection : global::ProtoBuf.IExtensible
    {
        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        private int? _Id;
        /// <summary>
        /// Tag 2, marked required. ToString prints it first, as the "AC." prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private int? _CallId;
        /// <summary>
        /// CallId and LegId together form the fallback key in CalcCallIdStr when LocalID is empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"CallId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(null)]
        public int? CallId
        {
            get { return _CallId; }
            set { _CallId = value; }
        }

        private int? _LegId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"LegId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(null)]
        public int? LegId
        {
            get { return _LegId; }
            set { _LegId = value; }
        }

        private LocalConnectionState? _State;
        /// <summary>
        /// Nullable enum. A connection without a reported state keeps null here, and ToString then
        /// prints nothing in its place.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(null)]
        public LocalConnectionState? State
        {
            get { return _State; }
            set { _State = value; }
        }

        private DnType? _OriginatorType;
        /// <summary>
        /// Originator, other party and owner each have a DnType plus strings, all printed as
        /// separate lines by ToString.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"OriginatorType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(null)]
        public DnType? OriginatorType
        {
            get { return _OriginatorType; }
            set { _OriginatorType = value; }
        }

        private string _OriginatorDn;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"OriginatorDn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string OriginatorDn
        {
            get { return _OriginatorDn; }
            set { _OriginatorDn = value; }
        }

        private string _OriginatorName;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"OriginatorName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string OriginatorName
        {
            get { return _OriginatorName; }
            set { _OriginatorName = value; }
        }

        private DnType? _OtherPartyType;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"OtherPartyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(null)]
        public DnType? OtherPartyType
        {
            get { return _OtherPartyType; }
            set { _OtherPartyType = value; }
        }

        private string _OtherPartyDisplayName;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"OtherPartyDisplayName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string OtherPartyDisplayName
        {
            get { return _OtherPartyDisplayName; }
            set { _OtherPartyDisplayName = value; }
        }

        private string _OtherPartyCallerId;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"OtherPartyCallerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string OtherPartyCallerId
        {
            get { return _OtherPartyCallerId; }
            set { _OtherPartyCallerId = value; }
        }

        private bool? _IsIncoming;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"IsIncoming", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? IsIncoming
        {
            get { return _IsIncoming; }
            set { _IsIncoming = value; }
        }

        /// <summary>
        /// A plain DateTime, not nullable, so an unset start time reads as default(DateTime).
        /// </summary>
        private DateTime _StartedAt;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"StartedAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public DateTime StartedAt
        {
            get { return _StartedAt; }
            set { _StartedAt = value; }
        }

        /// <summary>
        /// Like StartedAt, an unset answer time holds default(DateTime).
        /// </summary>
        private DateTime _AnsweredAt;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"AnsweredAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public DateTime AnsweredAt
        {
            get { return _AnsweredAt; }
            set { _AnsweredAt = value; }
        }

        private DnType? _OwnerType;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"OwnerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(null)]
        public DnType? OwnerType
        {
            get { return _OwnerType; }
            set { _OwnerType = value; }
        }

        private string _OwnerDn;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"OwnerDn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string OwnerDn
        {
            get { return _OwnerDn; }
            set { _OwnerDn = value; }
        }

        private string _OwnerDisplayName;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"OwnerDisplayName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string OwnerDisplayName
        {
            get { return _OwnerDisplayName; }
            set { _OwnerDisplayName = value; }
        }

        private string _LocalID;
        /// <summary>
        /// When non-empty, this takes precedence over CallId and LegId as the key returned by
        /// CalcCallIdStr.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"LocalID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string LocalID
        {
            get { return _LocalID; }
            set { _LocalID = value; }
        }

        private int? _CallCapabilitiesMask;
        /// <summary>
        /// Kept as a raw integer. ToString prints it as a decimal number without decoding the bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"CallCapabilitiesMask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(null)]
        public int? CallCapabilitiesMask
        {
            get { return _CallCapabilitiesMask; }
            set { _CallCapabilitiesMask = value; }
        }

        private int? _ReplacesCall;
        /// <summary>
        /// ReplacesCall and ReplacesLeg are printed together as one "Replaces" line when either is
        /// set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"ReplacesCall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(null)]
        public int? ReplacesCall
        {
            get { return _ReplacesCall; }
            set { _ReplacesCall = value; }
        }

        private int? _ReplacesLeg;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"ReplacesLeg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(null)]
        public int? ReplacesLeg
        {
            get { return _ReplacesLeg; }
            set { _ReplacesLeg = value; }
        }

        private string _OtherPartyDn;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"OtherPartyDn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string OtherPartyDn
        {
            get { return _OtherPartyDn; }
            set { _OtherPartyDn = value; }
        }

        private string _OwnerCallerId;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"OwnerCallerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string OwnerCallerId
        {
            get { return _OwnerCallerId; }
            set { _OwnerCallerId = value; }
        }

        private bool? _SLABreach;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"SLABreach", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? SLABreach
        {
            get { return _SLABreach; }
            set { _SLABreach = value; }
        }

        private string _DeviceContact;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"DeviceContact", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string DeviceContact
        {
            get { return _DeviceContact; }
            set { _DeviceContact = value; }
        }

        private bool? _Recording;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"Recording", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? Recording
        {
            get { return _Recording; }
            set { _Recording = value; }
        }

        private string _tag3cx;
        /// <summary>
        /// Optional string at tag 27, not shown by ToString but copied by Clone.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"tag3cx", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string tag3cx
        {
            get { return _tag3cx; }
            set { _tag3cx = value; }
        }

        private bool? _RecordingPaused;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"RecordingPaused", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? RecordingPaused
        {
            get { return _RecordingPaused; }
            set { _RecordingPaused = value; }
        }

        private bool? _DeviceDirectControl;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"DeviceDirectControl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public bool? DeviceDirectControl
        {
            get { return _DeviceDirectControl; }
            set { _DeviceDirectControl = value; }
        }

        private string _OtherPartyCompanyContactRefs;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"OtherPartyCompanyContactRefs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string OtherPartyCompanyContactRefs
        {
            get { return _OtherPartyCompanyContactRefs; }
            set { _OtherPartyCompanyContactRefs = value; }
        }

        private string _SIPDialogID;
        /// <summary>
        /// Tag 32. Unlike the earlier members, it does not follow directly on tag 30.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"SIPDialogID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public string SIPDialogID
        {
            get { return _SIPDialogID; }
            set { _SIPDialogID = value; }
        }

        /// <summary>
        /// Per-instance extension storage, filled lazily through the explicit interface method
        /// below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Builds a multi-line summary in which each section appears only if at least one of its
        /// fields is set. Missing strings print as "???" and missing nullable values print as empty
        /// text.
        /// </summary>
        public override string ToString()
        {
            var s = new StringBuilder();
            // First line, for example "AC.7 - " followed by the action name. A null Id or Action
            // leaves that slot empty.
            s.AppendLine(string.Format("AC.{0} - {1}", Id, Action));
            if (CallId.HasValue || LegId.HasValue || State.HasValue)
            {
                // Append, not AppendLine, so the direction text below lands on the same line. For
                // example, CallId 12, LegId 3, no State and IsIncoming true give "Call state: 12.3
                // Incoming".
                s.Append(string.Format("Call state: {0}.{1} {2}", CallId, LegId, State));
            }
            if (IsIncoming.HasValue)
            {
                s.AppendLine(IsIncoming.Value ? "Incoming" : "Outgoing");
            }
            else
            {
                // Ends the first status line even when no direction is known.
                s.AppendLine();
            }
            if (OriginatorType.HasValue || OriginatorDn != null || OriginatorName != null)
            {
                // A null OriginatorType prints as an empty slot, while null strings print as
                // "???".
                s.AppendLine(string.Format("\tOriginator - {0} - {1} - {2}", OriginatorType, OriginatorDn ?? "???", OriginatorName ?? "???"));
            }
            if (OtherPartyType.HasValue || OtherPartyCallerId != null || OtherPartyDisplayName != null || OtherPartyDn != null)
            {
                // Other-party fields in the order type, caller id, display name, dn.
                s.AppendLine(string.Format("\tOtherPArty - {0} - {1} - {2} - {3}", OtherPartyType, OtherPartyCallerId ?? "???", OtherPartyDisplayName ?? "???", OtherPartyDn ?? "???"));
            }
            if (StartedAt != null || AnsweredAt != null)
            {
                // Both times use DateTime's default string format for the current culture.
                s.AppendLine(string.Format("\tStarted {0} - Connected {1}", StartedAt, AnsweredAt));
            }
            if ((OwnerType.HasValue || OwnerDisplayName != null || OwnerDisplayName != null || this.OwnerDn != null))
            {
                // Prints the owner caller id alongside the other owner fields, with "???" for any
                // string that is null.
                s.AppendLine(string.Format("\tOwner: {0} '{1}' {2} [{3}]", OwnerType, OwnerDisplayName ?? "???", OwnerCallerId ?? "???", OwnerDn ?? "???"));
            }
            // An empty LocalID is skipped the same way as null, matching the test in
            // CalcCallIdStr.
            if (!string.IsNullOrEmpty(LocalID))
            {
                s.AppendLine("\tLocalID: " + LocalID);
            }
            if (ReplacesCall.HasValue || ReplacesLeg.HasValue)
            {
                s.AppendLine(string.Format("\tReplaces: call={0}, leg={1}", ReplacesCall, ReplacesLeg));
            }
            // The mask is printed only when present.
            if (CallCapabilitiesMask.HasValue) { s.AppendLine(string.Format("\tCapabilities: {0}", CallCapabilitiesMask)); }
            if (!string.IsNullOrEmpty(OtherPartyCompanyContactRefs)) { s.AppendLine("\tOtherPartyCompanyContactRefs: " + OtherPartyCompanyContactRefs); }
            // Each printed section ends with a line break.
            return s.ToString();
        }
        /// <summary>
        /// Returns a key for the call. A non-empty LocalID is returned unchanged. Otherwise, when
        /// both CallId and LegId are set, it returns "CallId:LegId", so 12 and 3 give "12:3". In
        /// every other case it returns null, including when only one of the two numbers is present.
        /// </summary>
        public string CalcCallIdStr()
        {
            if (!string.IsNullOrEmpty(this.LocalID))
            {
                return this.LocalID;
            }
            // Both parts are required, so a half-known call never yields a partial key such as
            // "12:".
            if (CallId.HasValue && LegId.HasValue)
            {
                return CallId.ToString() + ":" + LegId.ToString();
            }
            return null;
        }
        /// <summary>
        /// Makes a new LocalConnection by assigning each property from this one. Nullable values
        /// and DateTimes are copied as values, and strings refer to the same string objects. A
        /// property added to the class must also be added here, or the copy leaves it at its
        /// default.
        /// </summary>
        public LocalConnection Clone()
        {
            // Object-initializer order does not matter here, because each setter only stores its
            // value.
            return new LocalConnection()
            {
                Action = this.Action,
                AnsweredAt = this.AnsweredAt,
                CallCapabilitiesMask = this.CallCapabilitiesMask,
                CallId = this.CallId,
                Id = this.Id,
                IsIncoming = this.IsIncoming,
                LegId = this.LegId,
                LocalID = this.LocalID,
                OriginatorDn = this.OriginatorDn,
                OriginatorName = this.OriginatorName,
                OriginatorType = this.OriginatorType,
                OtherPartyCallerId = this.OtherPartyCallerId,
                OtherPartyDisplayName = this.OtherPartyDisplayName,
                OtherPartyDn = this.OtherPartyDn,
                OtherPartyType = this.OtherPartyType,
                OwnerCallerId = this.OwnerCallerId,
                OwnerDisplayName = this.OwnerDisplayName,
                OwnerDn = this.OwnerDn,
                OwnerType = this.OwnerType,
                ReplacesCall = this.ReplacesCall,
                ReplacesLeg = this.ReplacesLeg,
                SLABreach = this.SLABreach,
                StartedAt = this.StartedAt,
                State = this.State,
                DeviceContact = this.DeviceContact,
                Recording = this.Recording,
                tag3cx = this.tag3cx,
                RecordingPaused = this.RecordingPaused,
                DeviceDirectControl = this.DeviceDirectControl,
                OtherPartyCompanyContactRefs = this.OtherPartyCompanyContactRefs,
                SIPDialogID = this.SIPDialogID
            };
        }
    }
}
