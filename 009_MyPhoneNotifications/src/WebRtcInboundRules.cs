/*
 * Bundles WebRtcInboundRule entries under one required action. The list travels as repeated field
 * 2, and each entry also carries its own action and id.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"WebRtcInboundRules")]
  public class WebRtcInboundRules : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    private ActionType? _Action;
    /// <summary>
    /// The list is created once and never replaced. protobuf-net adds deserialized rules into it,
    /// so merging into an existing object appends to the list rather than resetting it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.WebRtcInboundRule> _Items = new global::System.Collections.Generic.List<MyPhone.Notifications.WebRtcInboundRule>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.WebRtcInboundRule> Items
    {
      get { return _Items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
