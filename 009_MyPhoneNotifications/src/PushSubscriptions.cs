/*
 * Bundles an action with a list of PushSubscription entries as a protobuf message, which
 * RequestUpdatePushSubscriptions carries.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"PushSubscriptions")]
  public class PushSubscriptions : global::ProtoBuf.IExtensible
  {
    private MyPhone.Notifications.ActionType? _Action;
    /// <summary>
    /// Action is marked required and has no DefaultValue attribute, unlike the optional members in
    /// these messages, so it is not skipped as a default value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MyPhone.Notifications.ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }

    /// <summary>
    /// The list is readonly with no setter, so deserialization adds to this existing instance; an
    /// empty list writes nothing for tag 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.PushSubscription> _Items = new global::System.Collections.Generic.List<MyPhone.Notifications.PushSubscription>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.PushSubscription> Items
    {
      get { return _Items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
