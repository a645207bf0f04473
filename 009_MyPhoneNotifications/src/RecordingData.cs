/*
 * Describes one call recording as a protobuf message: a required id, optional start and end
 * Timestamps, a list of participants, an optional transcription and two optional flags.
 * ResponseRecordings returns a list of these, and RequestGetRecordings selects and pages them. No
 * member uses tag 2 or 8, and only Id is marked required.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RecordingData")]
  public class RecordingData : global::ProtoBuf.IExtensible
  {
    private int? _Id;
    /// <summary>
    /// Id is required in the contract and has no DefaultValue attribute, so it is not dropped as a
    /// default; the nullable type still lets an instance exist in memory without an id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    private MyPhone.Notifications.Timestamp _StartTime = null;
    /// <summary>
    /// Tag numbers, not names, identify fields on the wire, so renumbering StartTime or EndTime
    /// would break reading data written with the current numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"StartTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.Timestamp StartTime
    {
      get { return _StartTime; }
      set { _StartTime = value; }
    }

    private MyPhone.Notifications.Timestamp _EndTime = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"EndTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.Timestamp EndTime
    {
      get { return _EndTime; }
      set { _EndTime = value; }
    }

    /// <summary>
    /// Participants is a repeated field written as one submessage per entry; the readonly list is
    /// filled in place on deserialization and stays empty when none were sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.RecordingParticipant> _Participants = new global::System.Collections.Generic.List<MyPhone.Notifications.RecordingParticipant>();
    [global::ProtoBuf.ProtoMember(5, Name=@"Participants", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.RecordingParticipant> Participants
    {
      get { return _Participants; }
    }

    private string _Transcription = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Transcription", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Transcription
    {
      get { return _Transcription; }
      set { _Transcription = value; }
    }

    private bool? _IsArchived = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"IsArchived", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsArchived
    {
      get { return _IsArchived; }
      set { _IsArchived = value; }
    }

    private bool? _CanDelete = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"CanDelete", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? CanDelete
    {
      get { return _CanDelete; }
      set { _CanDelete = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
