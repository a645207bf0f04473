/*
 * Asks to close one conversation, identified by IdConversation, with an optional IsHandled flag.
 * Both members are optional, so even an empty request can be serialized.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestCloseConversation")]
  public partial class RequestCloseConversation : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private int? _IdConversation;
    private bool? _IsHandled;

    #endregion

    #region Public properties

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"IdConversation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? IdConversation
    {
      get { return _IdConversation; }
      set { _IdConversation = value; }
    }

    /// <summary>
    /// Nullable bool: null omits tag 2 entirely, so a receiver sees three states, true, false or
    /// unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsHandled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsHandled
    {
      get { return _IsHandled; }
      set { _IsHandled = value; }
    }
    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
