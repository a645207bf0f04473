/*
 * Requests a contact lookup by exact number, as a protobuf-net message. Number is paired with an
 * optional DnType and three flags that name which contact sets to search. Every member is
 * optional, and any member left null is omitted from the message, so the receiver sees it as
 * unset.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestExactMatch")]
  public partial class RequestExactMatch : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private string _Number = null;
    private int? _DnType = null;
    private bool? _SearchCompany = null;
    private bool? _SearchPersonal = null;
    private bool? _SearchBridge = null;

    #endregion

    #region Public properties

    /// <summary>
    /// Number is sent exactly as given under tag 1; this class does no normalizing or trimming.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Number
    {
      get { return _Number; }
      set { _Number = value; }
    }

    /// <summary>
    /// DnType is a raw int rather than an enum, so this class sets no range on it. TwosComplement
    /// encoding makes a negative value cost ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DnType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? DnType
    {
      get { return _DnType; }
      set { _DnType = value; }
    }

    /// <summary>
    /// The three Search flags at tags 3 to 5 are independent. None implies another, and a request
    /// with all three unset can still be represented.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SearchCompany", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? SearchCompany
    {
      get { return _SearchCompany; }
      set { _SearchCompany = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"SearchPersonal", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? SearchPersonal
    {
      get { return _SearchPersonal; }
      set { _SearchPersonal = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"SearchBridge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? SearchBridge
    {
      get { return _SearchBridge; }
      set { _SearchBridge = value; }
    }
    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
