/*
 * Groups LocalConnection entries under one required action for protobuf-net, the same shape as the
 * other list messages here: the action is tag 1 and the items are repeated tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"LocalConnections")]
  public class LocalConnections : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    private ActionType? _Action;
    /// <summary>
    /// The list has no setter, so the deserializer fills this instance in place, and callers must
    /// add to it rather than assign a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.LocalConnection> _Items = new global::System.Collections.Generic.List<MyPhone.Notifications.LocalConnection>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.LocalConnection> Items
    {
      get { return _Items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
