/*
 * Returns a required ActionType and a list of ExtensionInfo entries as a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [ProtoContract(Name=@"ResponseGetExtensions")]
  public class ResponseGetExtensions : global::ProtoBuf.IExtensible
  {
    private ActionType? _Action;
    [ProtoMember(1, IsRequired=true, Name=@"Action", DataFormat = DataFormat.TwosComplement)]
    public ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }

    /// <summary>
    /// Created once and exposed without a setter, so Items is never null. protobuf-net fills this
    /// existing list when decoding, and callers add entries through Items.
    /// </summary>
    private readonly List<ExtensionInfo> _Items = new List<ExtensionInfo>();

    [ProtoMember(2, Name=@"Items", DataFormat = DataFormat.Default)]
    public List<ExtensionInfo> Items
    {
      get { return _Items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
