/*
 * Wraps a ChatRating as a protobuf request; its layout, one optional ChatRating at tag 1, matches
 * NotificationChatRating, so the same bytes parse as either message.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestChatRating")]
  public class RequestChatRating : global::ProtoBuf.IExtensible
  {
    private MyPhone.Notifications.ChatRating _Rating = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Rating", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MyPhone.Notifications.ChatRating Rating
    {
      get { return _Rating; }
      set { _Rating = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unrecognized fields are kept here, so they survive a read followed by a rewrite.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
