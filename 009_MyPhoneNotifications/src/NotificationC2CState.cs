/*
 * Wraps one optional Connected flag as a protobuf message. The nullable bool has three states:
 * null leaves the field off the wire, while true and false are both written explicitly.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"NotificationC2CState")]
  public class NotificationC2CState : global::ProtoBuf.IExtensible
  {
    private bool? _Connected = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Connected", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? Connected
    {
      get { return _Connected; }
      set { _Connected = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
