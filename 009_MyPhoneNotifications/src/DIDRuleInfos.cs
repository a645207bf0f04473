/*
 * Groups DIDRuleInfo entries under one required action as a protobuf-net message. Each entry also
 * carries its own Action, and this class does not check that the two agree.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"DIDRuleInfos")]
  public partial class DIDRuleInfos : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private ActionType? _Action;

    #endregion

    #region Public properties

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }

    /// <summary>
    /// A read-only list created once. protobuf-net appends each decoded tag 2 element to it, so
    /// deserializing into an instance that already holds items adds to them. Callers fill it
    /// through Items rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DIDRuleInfo> _Items = new global::System.Collections.Generic.List<DIDRuleInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DIDRuleInfo> Items
    {
      get { return _Items; }
    }
    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
