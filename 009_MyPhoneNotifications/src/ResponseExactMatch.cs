/*
 * Answers an exact-number lookup with at most one Contact under tag 1. A null Contact is omitted
 * on the wire and reads back as null, so a reader must check for null before use.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ResponseExactMatch")]
  public partial class ResponseExactMatch : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private Contact _Contact = null;

    #endregion

    #region Public properties

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Contact", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Contact Contact
    {
      get { return _Contact; }
      set { _Contact = value; }
    }
    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
