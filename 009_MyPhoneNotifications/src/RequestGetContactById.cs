/*
 * Fetches one contact by id, with an optional contact type, as a protobuf-net request.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestGetContactById")]
  public partial class RequestGetContactById : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private int? _Id;
    private ContactType? _ContactType;

    #endregion

    #region Public properties

    /// <summary>
    /// Id is the only member marked IsRequired, yet its C# type is nullable, so an instance built
    /// in code can still hold null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    /// <summary>
    /// The enum goes out as its integer value, and null omits tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ContactType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ContactType? ContactType
    {
      get { return _ContactType; }
      set { _ContactType = value; }
    }

    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
