/*
 * Carries a session id and an optional IsHandled flag as a protobuf request message; both default
 * to null and are left off the wire when unset.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestDisconnectAnonymous")]
  public class RequestDisconnectAnonymous : global::ProtoBuf.IExtensible
  {
    private string _SessionId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"SessionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string SessionId
    {
      get { return _SessionId; }
      set { _SessionId = value; }
    }

    private bool? _IsHandled = null;
    /// <summary>
    /// Because the declared default is null, an explicit false is still serialized and can be told
    /// apart from a flag that was never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsHandled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsHandled
    {
      get { return _IsHandled; }
      set { _IsHandled = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
