/*
 * Reports a status change for one recipient across one or more messages of a conversation, as a
 * protobuf-net message.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"NotificationChatMessageStatus")]
  public partial class NotificationChatMessageStatus : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private ChatRecipientRef _RecipientStatus;
    private int? _IdConversation;

    #endregion

    #region Public properties

    /// <summary>
    /// The nested recipient is optional. When it is null the field is omitted, so a reader gets
    /// null rather than an empty ChatRecipientRef.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"RecipientStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatRecipientRef RecipientStatus
    {
      get { return _RecipientStatus; }
      set { _RecipientStatus = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IdConversation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? IdConversation
    {
      get { return _IdConversation; }
      set { _IdConversation = value; }
    }
    #endregion

    /// <summary>
    /// Uses tag 1 even though it is declared last, because tag numbers, not source order, fix the
    /// wire layout. The member is not marked packed, so each id is written as its own varint entry
    /// under tag 1, and one status update can cover several message ids.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int?> _IdMessage = new global::System.Collections.Generic.List<int?>();
    [global::ProtoBuf.ProtoMember(1, Name=@"IdMessage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int?> IdMessage
    {
      get { return _IdMessage; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
