/*
 * Carries a status-change request as a protobuf-net message: a profile id, custom message, queue
 * and do-not-disturb flags, chat status, names, numbers, group settings and an optional timed
 * override of the profile. Every member is optional, and any member left null is simply left out
 * of the encoded message. The class holds data only and has no logic of its own. Unknown tags
 * received are kept in the extension object and written again when the object is re-serialized.
 */
using ProtoBuf;
using System;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"RequestChangeStatus")]
    public class RequestChangeStatus : global::ProtoBuf.IExtensible
    {
        public RequestChangeStatus() {}
        
        /// <summary>
        /// Nullable with a null default: null omits tag 1 entirely while 0 is written, so the two
        /// cases stay distinct on the wire.
        /// </summary>
        private int? _ProfileId = default(int?);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ProfileId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? ProfileId
        {
            get { return _ProfileId; }
            set { _ProfileId = value; }
        }
        /// <summary>
        /// A null message is left off the wire; an empty string is written and so decodes as empty
        /// rather than null.
        /// </summary>
        private string _CustomMessage = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CustomMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string CustomMessage
        {
            get { return _CustomMessage; }
            set { _CustomMessage = value; }
        }
        /// <summary>
        /// Three-state: null is not sent, while true and false are both written.
        /// </summary>
        private bool? _QueueStatus = default(bool?);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"QueueStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? QueueStatus
        {
            get { return _QueueStatus; }
            set { _QueueStatus = value; }
        }
        /// <summary>
        /// Same three states as QueueStatus, on tag 4.
        /// </summary>
        private bool? _DND = default(bool?);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"DND", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? DND
        {
            get { return _DND; }
            set { _DND = value; }
        }
        private string _FirstName = default(string);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"FirstName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }
        private string _LastName = default(string);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"LastName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }
        /// <summary>
        /// A bare int with no enum; under TwosComplement a negative value costs ten bytes as a
        /// varint.
        /// </summary>
        private int? _OfficeHours = default(int?);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"OfficeHours", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? OfficeHours
        {
            get { return _OfficeHours; }
            set { _OfficeHours = value; }
        }
        /// <summary>
        /// Enum sent as its integer value; null omits the field.
        /// </summary>
        private ChatStatusType? _ChatStatus = default(ChatStatusType?);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ChatStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ChatStatusType? ChatStatus
        {
            get { return _ChatStatus; }
            set { _ChatStatus = value; }
        }
        private string _CustomName = default(string);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"CustomName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string CustomName
        {
            get { return _CustomName; }
            set { _CustomName = value; }
        }
        /// <summary>
        /// A nested message: null leaves it out, otherwise protobuf-net writes the GroupIds object
        /// as a length-delimited submessage on tag 10.
        /// </summary>
        private GroupIds _MyGroupSettings = default(GroupIds);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"MyGroupSettings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GroupIds MyGroupSettings
        {
            get { return _MyGroupSettings; }
            set { _MyGroupSettings = value; }
        }
        private string _MobileNumber = default(string);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"MobileNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string MobileNumber
        {
            get { return _MobileNumber; }
            set { _MobileNumber = value; }
        }
        /// <summary>
        /// OverrideProfileAction and the three members after it, tags 12 to 15, are independent
        /// here; nothing in this class ties them together or checks that they are set as a group.
        /// </summary>
        private FPStatusOverrideAction? _OverrideProfileAction = default(FPStatusOverrideAction?);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"OverrideProfileAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FPStatusOverrideAction? OverrideProfileAction
        {
            get { return _OverrideProfileAction; }
            set { _OverrideProfileAction = value; }
        }
        /// <summary>
        /// Unlike its neighbours this is a plain DateTime, so when tag 13 is absent it reads back
        /// as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _OverrideExpiresAtUTCtime = default(DateTime);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"OverrideExpiresAtUTCtime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DateTime OverrideExpiresAtUTCtime
        {
            get { return _OverrideExpiresAtUTCtime; }
            set { _OverrideExpiresAtUTCtime = value; }
        }
        /// <summary>
        /// Seconds as a nullable int; the class does not relate it to OverrideExpiresAtUTCtime, so
        /// both can be set at once.
        /// </summary>
        private int? _OverrideExpiresSeconds = default(int?);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"OverrideExpiresSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? OverrideExpiresSeconds
        {
            get { return _OverrideExpiresSeconds; }
            set { _OverrideExpiresSeconds = value; }
        }
        private string _OverrideAttachedData = default(string);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"OverrideAttachedData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string OverrideAttachedData
        {
            get { return _OverrideAttachedData; }
            set { _OverrideAttachedData = value; }
        }
        /// <summary>
        /// IsInternal, TargetExtension and InternalProfileName, tags 16 to 18, are separate
        /// optional members with no checks between them.
        /// </summary>
        private bool? _IsInternal = default(bool?);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"IsInternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? IsInternal
        {
            get { return _IsInternal; }
            set { _IsInternal = value; }
        }
        private string _TargetExtension = default(string);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"TargetExtension", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string TargetExtension
        {
            get { return _TargetExtension; }
            set { _TargetExtension = value; }
        }
        private string _InternalProfileName = default(string);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"InternalProfileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string InternalProfileName
        {
            get { return _InternalProfileName; }
            set { _InternalProfileName = value; }
        }
        /// <summary>
        /// The highest tag used is 19. A new member needs an unused number, because reusing a tag
        /// changes how existing messages decode.
        /// </summary>
        private string _Email = default(string);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"Email", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        /// <summary>
        /// Holds fields with tags this class does not know, so they are not lost when a decoded
        /// request is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
