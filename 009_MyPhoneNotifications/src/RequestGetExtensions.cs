/*
 * Request message whose only field is an optional DnType; a null Type leaves field 1 off the wire.
 * ToString prints "RequestGetExtensions: Type=" followed by the type name, or nothing when the
 * type is unset.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [ProtoContract(Name=@"RequestGetExtensions")]
  public class RequestGetExtensions : global::ProtoBuf.IExtensible
  {
    private DnType? _Type;

    [ProtoMember(1, IsRequired = false, Name = "Type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(null)]
    public DnType? Type
    {
        get { return _Type; }
        set { _Type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public override string ToString()
    {
        return "RequestGetExtensions: Type=" + Type;
    }
  }
}
