/*
 * Reports a contact change by carrying one optional Contact under tag 1. When Update is null the
 * field is left out, so a reader gets null and must check for it before use.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ResponseContactChanged")]
  public partial class ResponseContactChanged : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private Contact _Update = null;

    #endregion

    #region Public properties

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Update", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Contact Update
    {
      get { return _Update; }
      set { _Update = value; }
    }
    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
