/*
 * Wraps a ChatRating as a protobuf notification message with a single optional field at tag 1.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"NotificationChatRating")]
  public class NotificationChatRating : global::ProtoBuf.IExtensible
  {
    private MyPhone.Notifications.ChatRating _Rating = null;
    /// <summary>
    /// The nested rating is written as a length-delimited submessage, and nothing is written for
    /// tag 1 when it is null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Rating", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.ChatRating Rating
    {
      get { return _Rating; }
      set { _Rating = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
