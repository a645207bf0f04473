/*
 * Carries one chat-monitoring notification as a protobuf-net message with four optional members,
 * each holding a different nested payload: a conversation change, a closed session, typing state
 * or a new message. Nothing in the class stops several from being set at once, so a reader has to
 * check each one for null. Wire fields that match no member are kept in the extension object, so
 * they survive a read-and-write round trip.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ChatMonitoringEvent")]
  public partial class ChatMonitoringEvent : global::ProtoBuf.IExtensible
  {
    #region Private fields

    /// <summary>
    /// All four payload fields start null. A null member is left out when serialized, so a field
    /// missing on the wire reads back as null.
    /// </summary>
    private ResponseConversationInfo _OnConversationChanged = null;
    private AnonymousSessionClosed _OnCloseConversation = null;
    private ChatTyping _OnTyping = null;
    private ChatMessage _OnNewMessage = null;

    #endregion

    #region Public properties

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"OnConversationChanged", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResponseConversationInfo OnConversationChanged
    {
      get { return _OnConversationChanged; }
      set { _OnConversationChanged = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"OnCloseConversation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AnonymousSessionClosed OnCloseConversation
    {
      get { return _OnCloseConversation; }
      set { _OnCloseConversation = value; }
    }

    /// <summary>
    /// Tag numbers jump from 2 to 5. The numbers, not the declaration order or the names, identify
    /// fields on the wire, so changing one breaks compatibility with peers that use the current
    /// numbering.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"OnTyping", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatTyping OnTyping
    {
      get { return _OnTyping; }
      set { _OnTyping = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"OnNewMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatMessage OnNewMessage
    {
      get { return _OnNewMessage; }
      set { _OnNewMessage = value; }
    }
    #endregion

    /// <summary>
    /// Holds wire fields that match no member here. GetExtensionObject creates it lazily, and only
    /// when called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
