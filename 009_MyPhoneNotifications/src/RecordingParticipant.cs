/*
 * Describes one party to a recording as a protobuf message: an optional DnType enum and four
 * optional strings. RecordingData holds a list of these. Tags start at 2, so no member uses tag 1,
 * and every member defaults to null and is omitted from the output when null.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RecordingParticipant")]
  public class RecordingParticipant : global::ProtoBuf.IExtensible
  {
    private MyPhone.Notifications.DnType? _DNType = null;
    /// <summary>
    /// The enum is encoded as its integer value, and a null value leaves tag 2 out of the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DNType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.DnType? DNType
    {
      get { return _DNType; }
      set { _DNType = value; }
    }

    private string _DN = null;
    /// <summary>
    /// DN, CallerId, DNName and DidNumber partly share names with ParticipantFilter but sit at tags
    /// 3 to 6 in a different order, so field numbers, not names, decide which value lands where
    /// when bytes are read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"DN", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string DN
    {
      get { return _DN; }
      set { _DN = value; }
    }

    private string _CallerId = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"CallerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string CallerId
    {
      get { return _CallerId; }
      set { _CallerId = value; }
    }

    private string _DNName = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"DNName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string DNName
    {
      get { return _DNName; }
      set { _DNName = value; }
    }

    private string _DidNumber = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"DidNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string DidNumber
    {
      get { return _DidNumber; }
      set { _DidNumber = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
