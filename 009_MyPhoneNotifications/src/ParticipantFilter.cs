/*
 * Holds three optional strings, DidNumber, DNName and CallerId, as a protobuf message that
 * RequestGetRecordings uses for its From, To and Filter criteria. A null string is omitted from
 * the wire, whereas an empty string is still written.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ParticipantFilter")]
  public class ParticipantFilter : global::ProtoBuf.IExtensible
  {
    private string _DidNumber = null;
    /// <summary>
    /// These use tags 1 to 3, while RecordingParticipant carries the same three names under tags 6,
    /// 5 and 4, so the two messages do not match on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"DidNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string DidNumber
    {
      get { return _DidNumber; }
      set { _DidNumber = value; }
    }

    private string _DNName = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DNName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string DNName
    {
      get { return _DNName; }
      set { _DNName = value; }
    }

    private string _CallerId = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"CallerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string CallerId
    {
      get { return _CallerId; }
      set { _CallerId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
