/*
 * Describes a query for recordings as a protobuf request: an optional time window from After and
 * Before, flags for archived, internal-only and personal recordings, Offset and Limit for paging,
 * and three ParticipantFilter criteria. Every member is optional, defaults to null and is skipped
 * when null, so any combination may be sent. ResponseRecordings carries a list of RecordingData as
 * its counterpart.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestGetRecordings")]
  public class RequestGetRecordings : global::ProtoBuf.IExtensible
  {
    private MyPhone.Notifications.Timestamp _After = null;
    /// <summary>
    /// After and Before are separate Timestamp submessages; nothing in this class checks that After
    /// precedes Before or that either one is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"After", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.Timestamp After
    {
      get { return _After; }
      set { _After = value; }
    }

    private MyPhone.Notifications.Timestamp _Before = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Before", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.Timestamp Before
    {
      get { return _Before; }
      set { _Before = value; }
    }

    private bool? _IsArchived = null;
    /// <summary>
    /// Each nullable flag has three wire states: true and false are written explicitly, while null
    /// leaves the tag out altogether.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsArchived", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsArchived
    {
      get { return _IsArchived; }
      set { _IsArchived = value; }
    }

    private bool? _InternalCallsOnly = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"InternalCallsOnly", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? InternalCallsOnly
    {
      get { return _InternalCallsOnly; }
      set { _InternalCallsOnly = value; }
    }

    private int? _Offset = null;
    /// <summary>
    /// Offset and Limit are signed ints encoded as plain varints; nothing here rejects zero or
    /// negative values, and a negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? Offset
    {
      get { return _Offset; }
      set { _Offset = value; }
    }

    private int? _Limit = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? Limit
    {
      get { return _Limit; }
      set { _Limit = value; }
    }

    private MyPhone.Notifications.ParticipantFilter _From = null;
    /// <summary>
    /// From, To and Filter reuse the ParticipantFilter type at tags 7, 8 and 9, each written as its
    /// own length-delimited submessage only when it is not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"From", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.ParticipantFilter From
    {
      get { return _From; }
      set { _From = value; }
    }

    private MyPhone.Notifications.ParticipantFilter _To = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"To", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.ParticipantFilter To
    {
      get { return _To; }
      set { _To = value; }
    }

    private MyPhone.Notifications.ParticipantFilter _Filter = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Filter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.ParticipantFilter Filter
    {
      get { return _Filter; }
      set { _Filter = value; }
    }

    private bool? _PersonalOnly = null;
    /// <summary>
    /// Tags 1 to 15 fit a one-byte key, so PersonalOnly at tag 10 with varint wire type gives the
    /// key 10 times 8 plus 0, which is 80.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"PersonalOnly", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? PersonalOnly
    {
      get { return _PersonalOnly; }
      set { _PersonalOnly = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
