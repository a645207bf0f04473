/*
 * Holds a chat rating as a protobuf message: an optional conversation id, a numeric rating and
 * free-text comments. Each member defaults to null, and a null member is left out when serialized.
 * NotificationChatRating and RequestChatRating both nest this class.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ChatRating")]
  public class ChatRating : global::ProtoBuf.IExtensible
  {
    private int? _IdConversation = null;
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative id takes ten bytes on the
    /// wire, while a null id omits tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"IdConversation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? IdConversation
    {
      get { return _IdConversation; }
      set { _IdConversation = value; }
    }

    private int? _Rating = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Rating", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? Rating
    {
      get { return _Rating; }
      set { _Rating = value; }
    }

    private string _Comments = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Comments", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Comments
    {
      get { return _Comments; }
      set { _Comments = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
