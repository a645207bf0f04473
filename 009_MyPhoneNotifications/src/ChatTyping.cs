/*
 * Describes a chat typing indicator as a protobuf message with two optional strings, Party and
 * User, and an optional conversation id. Every member defaults to null and is left out of the
 * output when null, so any subset of the three may be present.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ChatTyping")]
  public class ChatTyping : global::ProtoBuf.IExtensible
  {
    private string _Party = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Party", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Party
    {
      get { return _Party; }
      set { _Party = value; }
    }

    private string _User = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"User", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string User
    {
      get { return _User; }
      set { _User = value; }
    }

    private int? _IdConversation = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IdConversation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? IdConversation
    {
      get { return _IdConversation; }
      set { _IdConversation = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields not known to this class are kept in extensionObject during deserialization, created
    /// lazily when createIfMissing is true, so they are written out again on reserialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
