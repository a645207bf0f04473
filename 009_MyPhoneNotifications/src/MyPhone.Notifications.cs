/*
 * Defines the protobuf-net message contracts for notification traffic: forwarding profiles and
 * their office-hour rules, favorites updates, registrations, voicemails and group members. Each
 * class is a property bag, and its ProtoMember tag numbers fix the wire layout.
 * ForwardingProfiles, Registrations, VoiceMails and GroupMembers each pair a required ActionType
 * with a repeated Items list of entries, and an OfficeHoursFPType holds OfficeHoursRule values
 * that in turn hold TimeRange lists. Every class implements IExtensible and keeps a lazily created
 * extension object, so fields this code does not declare survive a read followed by a write. Only
 * three members hold logic: a custom-message-only test on RequestUpdateFwdProfile, a time-range
 * formatter on TimeRange and a display-name builder on GroupMember.
 */
namespace MyPhone.Notifications {
  /// <summary>
  /// Holds a batch of forwarding profile changes: one Action for the message as a whole plus the
  /// ForwardingProfile entries in Items. RequestUpdateFwdProfile carries an instance of this class
  /// as its Update.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="ForwardingProfiles")]
  public class ForwardingProfiles : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Backing store for Action. It is nullable, so a value that was never set stays
    /// distinguishable from the enum's zero member.
    /// </summary>
    private MyPhone.Notifications.ActionType? _Action;
    /// <summary>
    /// Tag 1 is required, so protobuf-net writes it even when it equals the enum default.
    /// TwosComplement sends the enum's integer as a plain varint. Tag numbers and formats make up
    /// the wire contract shared with the other side, so renumbering a member or switching it to
    /// ZigZag breaks existing peers.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MyPhone.Notifications.ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so it is created once per instance and the
    /// deserializer appends decoded entries into it. It starts empty rather than null, and a
    /// message without tag 2 leaves it empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.ForwardingProfile> _Items = new global::System.Collections.Generic.List<MyPhone.Notifications.ForwardingProfile>();
    /// <summary>
    /// Repeated field: each element goes out as its own tag-2 entry, in list order, and reading
    /// restores that order.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name="Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.ForwardingProfile> Items
    {
      get { return _Items; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that delegates to Extensible.GetExtensionObject, which
    /// creates the store on demand through the ref field. Because the implementation is explicit,
    /// it is reachable only through the interface and not as a public member.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs two OfficeHoursRule values, ExtSpecHours and AwayHours. Both are optional and stay null
  /// when the message leaves them out.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="OfficeHoursFPType")]
  public class OfficeHoursFPType : global::ProtoBuf.IExtensible {
    private OfficeHoursRule _ExtSpecHours;
    /// <summary>
    /// IsRequired = false together with DefaultValue(null) means a null rule is not written, and a
    /// missing tag 1 leaves the property null after reading.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="ExtSpecHours", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public OfficeHoursRule ExtSpecHours
    {
      get { return _ExtSpecHours; }
      set { _ExtSpecHours = value; }
    }
    private OfficeHoursRule _AwayHours;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="AwayHours", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public OfficeHoursRule AwayHours
    {
      get { return _AwayHours; }
      set { _AwayHours = value; }
    }
    /// <summary>
    /// Same unknown-field store as in ForwardingProfiles. Each message instance keeps its own.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A schedule rule: an optional HoursType selector plus the TimeRange entries in Days. Each entry
  /// can name a day and a From/To pair.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="OfficeHoursRule")]
  public class OfficeHoursRule : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.HoursType? _RuleHoursType;
    /// <summary>
    /// Enum field written as a varint only when set. Null means the sender supplied no hours type.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="RuleHoursType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.HoursType? RuleHoursType
    {
      get { return _RuleHoursType; }
      set { _RuleHoursType = value; }
    }
    /// <summary>
    /// Like the other repeated fields here, Days is never null. An empty list means no ranges were
    /// sent, and entries keep their wire order; this class neither sorts nor merges overlapping
    /// ranges.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.TimeRange> _Days = new global::System.Collections.Generic.List<MyPhone.Notifications.TimeRange>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name="Days", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.TimeRange> Days
    {
      get { return _Days; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One interval: Day is this namespace's DayOfWeek enum, not System.DayOfWeek, and From and To
  /// use this namespace's DateTime message type.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="TimeRange")]
  public class TimeRange : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.DayOfWeek? _Day;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="Day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.DayOfWeek? Day
    {
      get { return _Day; }
      set { _Day = value; }
    }
    /// <summary>
    /// From and To are message-typed fields (tags 2 and 3). Either one may be null when it was not
    /// transmitted.
    /// </summary>
    private MyPhone.Notifications.DateTime _From;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="From", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.DateTime From
    {
      get { return _From; }
      set { _From = value; }
    }
    private MyPhone.Notifications.DateTime _To;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="To", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.DateTime To
    {
      get { return _To; }
      set { _To = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Formats the interval as hours and minutes on a 24-hour clock, with two spaces on each side
    /// of the dash. For example, From 09:05 and To 17:30 give "09:05  -  17:30". Both ends rely on
    /// an explicit conversion from MyPhone.Notifications.DateTime to System.DateTime. Day is not
    /// included and only the time of day appears, so ranges with the same clock times on different
    /// days print alike.
    /// </summary>
    public override string ToString()
    {
        // "HH" is the zero-padded 0–23 hour and "mm" the minutes, so 7:05 in the evening prints as
        // 19:05. The cast applies to each end separately.
        return ((global::System.DateTime)this.From).ToString("HH:mm") + "  -  " + ((global::System.DateTime)this.To).ToString("HH:mm");
    }
  }

  /// <summary>
  /// Request message carrying one optional ForwardingProfiles batch in Update. Its method decides
  /// whether that batch changes custom messages and nothing else.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="RequestUpdateFwdProfile")]
  public class RequestUpdateFwdProfile : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.ForwardingProfiles _Update;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="Update", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.ForwardingProfiles Update
    {
      get { return _Update; }
      set { _Update = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Returns true only when the whole update touches custom messages and nothing else. Update
    /// must be present with Action equal to Updated. Then every item must be non-null, have its own
    /// Action equal to Updated and have CustomMessage set, with Name, CustomName, Available, Away,
    /// DefaultHours, Exceptions and BlockPush all null. The first item that fails a check ends the
    /// scan with false.
    /// </summary>
    public bool UpdatesOnlyCustomMessage()
    {
        // A null Action compares unequal to Updated, so an update with no Action set returns false
        // here. An empty Items list passes this test and the loop below, so an Updated batch with
        // zero items yields true.
        if (this.Update == null || this.Update.Items == null || this.Update.Action != MyPhone.Notifications.ActionType.Updated)
            return false;
        // The items are checked in list order. An item that passes both checks lets the scan move
        // to the next item.
        foreach (var item in this.Update.Items)
        {
            // Example: an item with Action Updated, CustomMessage "Back at 3" and every other
            // listed field null passes both checks. Giving that item a Name as well fails the
            // second check and returns false. ForwardingProfile members not named in these two
            // conditions are not inspected, so they may be set without changing the result.
            if (item == null || item.Action != MyPhone.Notifications.ActionType.Updated || item.CustomMessage == null)
                return false;
            else if (item.Name != null || item.CustomName != null || item.Available != null || item.Away != null || item.DefaultHours != null || item.Exceptions != null || item.BlockPush != null)
                return false;
        }
        // Reached only when every item passed both checks, including the zero-item case.
        return true;
    }
  }

  /// <summary>
  /// Request carrying an Action and a list of extension numbers. This class does no trimming,
  /// validation or de-duplication, so a number listed twice goes over the wire twice.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="RequestUpdateFavorites")]
  public class RequestUpdateFavorites : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.ActionType? _Action;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MyPhone.Notifications.ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    /// <summary>
    /// Held as strings, so a number such as "007" keeps its leading zeros exactly as given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _ExtensionNumbers = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name="ExtensionNumbers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> ExtensionNumbers
    {
      get { return _ExtensionNumbers; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One registration entry: required Action and Id (tags 1 and 2), then the optional text fields
  /// Contact, SourceAddress and UserAgent and an optional ExpiresAt timestamp message.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="Registration")]
  public class Registration : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.ActionType? _Action;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MyPhone.Notifications.ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    /// <summary>
    /// Id is nullable but required on the wire. TwosComplement encodes it as a plain varint, so a
    /// negative Id takes ten bytes while a value under 128 takes one.
    /// </summary>
    private int? _Id;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    /// <summary>
    /// Optional strings like this one are omitted when null. An empty string differs from the null
    /// default, so it is still written.
    /// </summary>
    private string _Contact;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="Contact", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Contact
    {
      get { return _Contact; }
      set { _Contact = value; }
    }
    private string _SourceAddress;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="SourceAddress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string SourceAddress
    {
      get { return _SourceAddress; }
      set { _SourceAddress = value; }
    }
    private string _UserAgent;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="UserAgent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string UserAgent
    {
      get { return _UserAgent; }
      set { _UserAgent = value; }
    }
    /// <summary>
    /// ExpiresAt is a DateTime message and is null when the sender gave no expiry.
    /// </summary>
    private MyPhone.Notifications.DateTime _ExpiresAt;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="ExpiresAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.DateTime ExpiresAt
    {
      get { return _ExpiresAt; }
      set { _ExpiresAt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Batch of Registration entries under one message-level Action. Each entry also carries its own
  /// Action, which the container does not check against this one.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="Registrations")]
  public class Registrations : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.ActionType? _Action;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MyPhone.Notifications.ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    /// <summary>
    /// Never null and filled in wire order during reading. Callers add entries through the getter
    /// because there is no setter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.Registration> _Items = new global::System.Collections.Generic.List<MyPhone.Notifications.Registration>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name="Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.Registration> Items
    {
      get { return _Items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One voicemail entry: required Action and Id, then optional Folder, Filename, caller details,
  /// ReceivedAt, Duration, IsNew and Transcription. Every optional member is nullable, so a field
  /// the message omits stays null, which can be told apart from false or zero.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="VoiceMail")]
  public class VoiceMail : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.ActionType? _Action;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MyPhone.Notifications.ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    private int? _Id;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    /// <summary>
    /// Folder is a UsersFolder enum, varint-encoded when it is set.
    /// </summary>
    private MyPhone.Notifications.UsersFolder? _Folder;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="Folder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.UsersFolder? Folder
    {
      get { return _Folder; }
      set { _Folder = value; }
    }
    private string _Filename;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="Filename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Filename
    {
      get { return _Filename; }
      set { _Filename = value; }
    }
    private string _CallerId;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="CallerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string CallerId
    {
      get { return _CallerId; }
      set { _CallerId = value; }
    }
    private string _CallerName;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="CallerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string CallerName
    {
      get { return _CallerName; }
      set { _CallerName = value; }
    }
    private MyPhone.Notifications.DateTime _ReceivedAt;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="ReceivedAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.DateTime ReceivedAt
    {
      get { return _ReceivedAt; }
      set { _ReceivedAt = value; }
    }
    /// <summary>
    /// Duration is a plain integer varint, and this class fixes no unit for it. A negative value
    /// would take ten bytes on the wire.
    /// </summary>
    private int? _Duration;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="Duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? Duration
    {
      get { return _Duration; }
      set { _Duration = value; }
    }
    /// <summary>
    /// A bool? with Default format goes out as a varint 0 or 1. Null means the field was not sent,
    /// which differs from false.
    /// </summary>
    private bool? _IsNew;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="IsNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsNew
    {
      get { return _IsNew; }
      set { _IsNew = value; }
    }
    /// <summary>
    /// Transcription is optional text; null and an empty string are both possible and remain
    /// distinct after a round trip.
    /// </summary>
    private string _Transcription;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name="Transcription", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Transcription
    {
      get { return _Transcription; }
      set { _Transcription = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Batch of VoiceMail entries under one Action, with the same shape as Registrations and
  /// GroupMembers.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="VoiceMails")]
  public class VoiceMails : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.ActionType? _Action;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MyPhone.Notifications.ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    /// <summary>
    /// Starts empty and keeps wire order. Entries sharing an Id are all kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.VoiceMail> _Items = new global::System.Collections.Generic.List<MyPhone.Notifications.VoiceMail>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name="Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.VoiceMail> Items
    {
      get { return _Items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One member: required Action and Id, then 27 optional fields (tags 3 through 29, no gaps). They
  /// cover identity, presence and status, away forwarding, a set of Override* fields, ringing
  /// state, a contact image string and an internal flag. All optional members are nullable or
  /// references, so an omitted field reads back as null.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="GroupMember")]
  public class GroupMember : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.ActionType? _Action;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MyPhone.Notifications.ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    private int? _Id;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private string _ExtensionNumber;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="ExtensionNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string ExtensionNumber
    {
      get { return _ExtensionNumber; }
      set { _ExtensionNumber = value; }
    }
    private string _FirstName;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="FirstName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string FirstName
    {
      get { return _FirstName; }
      set { _FirstName = value; }
    }
    private string _LastName;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="LastName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string LastName
    {
      get { return _LastName; }
      set { _LastName = value; }
    }
    /// <summary>
    /// The bool? flags here, IsRegistered, IsDnd, QueueStatus, IsBusy and the later ones, are each
    /// independent. Nothing in this class keeps them consistent with each other.
    /// </summary>
    private bool? _IsRegistered;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="IsRegistered", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsRegistered
    {
      get { return _IsRegistered; }
      set { _IsRegistered = value; }
    }
    private bool? _IsDnd;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="IsDnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsDnd
    {
      get { return _IsDnd; }
      set { _IsDnd = value; }
    }
    private string _CurrentProfile;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="CurrentProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string CurrentProfile
    {
      get { return _CurrentProfile; }
      set { _CurrentProfile = value; }
    }
    private string _CurrentStatus;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="CurrentStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string CurrentStatus
    {
      get { return _CurrentStatus; }
      set { _CurrentStatus = value; }
    }
    private bool? _QueueStatus;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name="QueueStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? QueueStatus
    {
      get { return _QueueStatus; }
      set { _QueueStatus = value; }
    }
    private bool? _IsBusy;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name="IsBusy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsBusy
    {
      get { return _IsBusy; }
      set { _IsBusy = value; }
    }
    /// <summary>
    /// ChatStatus is an enum sent as a varint when set.
    /// </summary>
    private MyPhone.Notifications.ChatStatusType? _ChatStatus;
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name="ChatStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.ChatStatusType? ChatStatus
    {
      get { return _ChatStatus; }
      set { _ChatStatus = value; }
    }
    private string _MobileNumber;
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name="MobileNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string MobileNumber
    {
      get { return _MobileNumber; }
      set { _MobileNumber = value; }
    }
    private string _CurrentProfileInternalName;
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name="CurrentProfileInternalName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string CurrentProfileInternalName
    {
      get { return _CurrentProfileInternalName; }
      set { _CurrentProfileInternalName = value; }
    }
    /// <summary>
    /// Connections is a nested LocalConnections message and is null when absent.
    /// </summary>
    private LocalConnections _Connections;
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name="Connections", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LocalConnections Connections
    {
      get { return _Connections; }
      set { _Connections = value; }
    }
    /// <summary>
    /// AwayFwdType and AwayNumber are separate optional fields, and this class does not require
    /// them to appear together.
    /// </summary>
    private MyPhone.Notifications.ForwardDestinationType? _AwayFwdType;
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name="AwayFwdType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.ForwardDestinationType? AwayFwdType
    {
      get { return _AwayFwdType; }
      set { _AwayFwdType = value; }
    }
    private string _AwayNumber;
    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name="AwayNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string AwayNumber
    {
      get { return _AwayNumber; }
      set { _AwayNumber = value; }
    }
    private string _EmailAddress;
    [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name="EmailAddress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string EmailAddress
    {
      get { return _EmailAddress; }
      set { _EmailAddress = value; }
    }
    private bool? _StatusTemporarilyChanged;
    [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name="StatusTemporarilyChanged", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? StatusTemporarilyChanged
    {
      get { return _StatusTemporarilyChanged; }
      set { _StatusTemporarilyChanged = value; }
    }
    /// <summary>
    /// The Override* fields (tags 20 to 26) parallel CurrentProfile, CurrentStatus,
    /// CurrentProfileInternalName and the away forwarding pair, and add an expiry time and attached
    /// data. Nothing here ties them to each other or to their non-override counterparts.
    /// </summary>
    private string _OverrideCurrentProfile;
    [global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = false, Name="OverrideCurrentProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string OverrideCurrentProfile
    {
      get { return _OverrideCurrentProfile; }
      set { _OverrideCurrentProfile = value; }
    }
    private string _OverrideCurrentStatus;
    [global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = false, Name="OverrideCurrentStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string OverrideCurrentStatus
    {
      get { return _OverrideCurrentStatus; }
      set { _OverrideCurrentStatus = value; }
    }
    /// <summary>
    /// Another DateTime message; null leaves the override with no expiry value on the wire.
    /// </summary>
    private MyPhone.Notifications.DateTime _OverrideExpiresAtUTCTime;
    [global::ProtoBuf.ProtoMemberAttribute(22, IsRequired = false, Name="OverrideExpiresAtUTCTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.DateTime OverrideExpiresAtUTCTime
    {
      get { return _OverrideExpiresAtUTCTime; }
      set { _OverrideExpiresAtUTCTime = value; }
    }
    private string _OverrideCurrentProfileInternalName;
    [global::ProtoBuf.ProtoMemberAttribute(23, IsRequired = false, Name="OverrideCurrentProfileInternalName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string OverrideCurrentProfileInternalName
    {
      get { return _OverrideCurrentProfileInternalName; }
      set { _OverrideCurrentProfileInternalName = value; }
    }
    private string _OverrideAttachedData;
    [global::ProtoBuf.ProtoMemberAttribute(24, IsRequired = false, Name="OverrideAttachedData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string OverrideAttachedData
    {
      get { return _OverrideAttachedData; }
      set { _OverrideAttachedData = value; }
    }
    private MyPhone.Notifications.ForwardDestinationType? _OverrideFwdType;
    [global::ProtoBuf.ProtoMemberAttribute(25, IsRequired = false, Name="OverrideFwdType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.ForwardDestinationType? OverrideFwdType
    {
      get { return _OverrideFwdType; }
      set { _OverrideFwdType = value; }
    }
    private string _OverrideNumber;
    [global::ProtoBuf.ProtoMemberAttribute(26, IsRequired = false, Name="OverrideNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string OverrideNumber
    {
      get { return _OverrideNumber; }
      set { _OverrideNumber = value; }
    }
    private bool? _IsRinging;
    [global::ProtoBuf.ProtoMemberAttribute(27, IsRequired = false, Name="IsRinging", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsRinging
    {
      get { return _IsRinging; }
      set { _IsRinging = value; }
    }
    /// <summary>
    /// ContactImage is carried as a string field, not as bytes.
    /// </summary>
    private string _ContactImage;
    [global::ProtoBuf.ProtoMemberAttribute(28, IsRequired = false, Name="ContactImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string ContactImage
    {
      get { return _ContactImage; }
      set { _ContactImage = value; }
    }
    private bool? _IsInternal;
    [global::ProtoBuf.ProtoMemberAttribute(29, IsRequired = false, Name="IsInternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsInternal
    {
      get { return _IsInternal; }
      set { _IsInternal = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Joins FirstName and LastName with one space and trims the result. Null parts concatenate as
    /// empty strings: FirstName "Ann" with LastName null gives "Ann " and then "Ann", and both null
    /// give " " and then an empty string, never null. Trim also strips whitespace at the outer ends
    /// of the names themselves, but spaces inside either name are kept.
    /// </summary>
    public string GetDisplayName()
    {
        return (this.FirstName + " " + this.LastName).Trim();
    }
  }

  /// <summary>
  /// Batch of GroupMember entries with one message-level Action. Each member also carries its own
  /// Action.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="GroupMembers")]
  public class GroupMembers : global::ProtoBuf.IExtensible {
    private MyPhone.Notifications.ActionType? _Action;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MyPhone.Notifications.ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    /// <summary>
    /// Items keeps the order in which members arrive, and nothing here removes duplicates by Id or
    /// by ExtensionNumber.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.GroupMember> _Items = new global::System.Collections.Generic.List<MyPhone.Notifications.GroupMember>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name="Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.GroupMember> Items
    {
      get { return _Items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
