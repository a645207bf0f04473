#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name=@"ConferenceState")]
    public class ConferenceState : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// IsRequired makes protobuf-net write the value even when it equals the type's default, so
        /// an Action whose value is 0 still goes out; a null Action is still not written.
        /// TwosComplement sends the enum's number as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        private ActionType? _Action;

        /// <summary>
        /// Plain varint encoding: an Id of 300 takes two bytes, but a negative Id such as -1 is
        /// sign-extended to 64 bits and takes ten bytes. Changing this tag or format stops peers
        /// that use the old layout from reading the field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private int? _Id;

        /// <summary>
        /// Tag 3. The same ConferenceParticipants type is also sent as webMeetingParticipants under
        /// tag 15; the two travel as separate nested messages and nothing here merges them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Participants", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ConferenceParticipants))]
        public ConferenceParticipants Participants
        {
            get { return _Participants; }
            set { _Participants = value; }
        }
        private ConferenceParticipants _Participants;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Name;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _Description;

        /// <summary>
        /// Start and end are carried as strings, not DateTime, so this class does no parsing or
        /// time-zone handling; sender and receiver must agree on the text format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"StartAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string StartAt
        {
            get { return _StartAt; }
            set { _StartAt = value; }
        }
        private string _StartAt;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"EndAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string EndAt
        {
            get { return _EndAt; }
            set { _EndAt = value; }
        }
        private string _EndAt;

        /// <summary>
        /// Nullable with a default of null, so "not sent" stays distinct from false: a false value
        /// is written, while a null one is skipped. The same holds for the other bool? members
        /// below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"IsActive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }
        private bool? _IsActive;

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"IsScheduled", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? IsScheduled
        {
            get { return _IsScheduled; }
            set { _IsScheduled = value; }
        }
        private bool? _IsScheduled;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"PinCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string PinCode
        {
            get { return _PinCode; }
            set { _PinCode = value; }
        }
        private string _PinCode;

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ScheduleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? ScheduleID
        {
            get { return _ScheduleID; }
            set { _ScheduleID = value; }
        }
        private int? _ScheduleID;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Cancelled", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? Cancelled
        {
            get { return _Cancelled; }
            set { _Cancelled = value; }
        }
        private bool? _Cancelled;

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"DisableUserInteractions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? DisableUserInteractions
        {
            get { return _DisableUserInteractions; }
            set { _DisableUserInteractions = value; }
        }
        private bool? _DisableUserInteractions;

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MeetingType? Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private MeetingType? _Type;

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"webMeetingParticipants", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ConferenceParticipants))]
        public ConferenceParticipants webMeetingParticipants
        {
            get { return _webMeetingParticipants; }
            set { _webMeetingParticipants = value; }
        }
        private ConferenceParticipants _webMeetingParticipants;

        /// <summary>
        /// Holds any fields whose tags this contract does not map. GetExtensionObject creates it
        /// lazily, and only when createIfMissing is true, so a message with no unknown tags never
        /// allocates it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
