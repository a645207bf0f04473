/*
 * Carries a session id, a duration in minutes and a reason string as a protobuf request message.
 * Every field is optional and null by default, so unset fields are not written.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestBlacklistAnonymous")]
  public class RequestBlacklistAnonymous : global::ProtoBuf.IExtensible
  {
    private string _SessionId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"SessionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string SessionId
    {
      get { return _SessionId; }
      set { _SessionId = value; }
    }

    private int? _ForMinutes = null;
    /// <summary>
    /// ForMinutes is a signed int written as a plain varint; zero is still written because only
    /// null matches the declared default, and a negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ForMinutes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? ForMinutes
    {
      get { return _ForMinutes; }
      set { _ForMinutes = value; }
    }

    private string _Reason = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Reason
    {
      get { return _Reason; }
      set { _Reason = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
