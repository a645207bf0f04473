/*
 * Wraps a PushSubscriptions message as the single optional field of a protobuf request. When
 * Subscriptions is null nothing is written for tag 1, so the required Action inside is serialized
 * only when an instance is set.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestUpdatePushSubscriptions")]
  public class RequestUpdatePushSubscriptions : global::ProtoBuf.IExtensible
  {
    private MyPhone.Notifications.PushSubscriptions _Subscriptions = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Subscriptions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.PushSubscriptions Subscriptions
    {
      get { return _Subscriptions; }
      set { _Subscriptions = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
