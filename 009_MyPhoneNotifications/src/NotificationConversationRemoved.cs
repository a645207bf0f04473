/*
 * Protobuf-net notification that names a removed conversation by its required number, with an
 * optional recipient under TakenBy. Unknown wire fields are kept in the extension object.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"NotificationConversationRemoved")]
    public class NotificationConversationRemoved : ProtoBuf.IExtensible
    {
      #region Methods
      private int? _IdConversation;
      private ChatRecipient _TakenBy;
      private IExtension extensionObject;

      /// <summary>
      /// Marked required with no DefaultValue, unlike the optional TakenBy, so senders are expected
      /// to fill it even though the C# type still allows null.
      /// </summary>
      [ProtoMember(1, IsRequired=true, Name=@"IdConversation", DataFormat=DataFormat.TwosComplement)]
      public int? IdConversation
      {
        get { return _IdConversation; }
        set { _IdConversation = value; }
      }

      [ProtoMember(2, IsRequired=false, Name=@"TakenBy", DataFormat=DataFormat.Default)]
      [DefaultValue(default(ChatRecipient))]
      public ChatRecipient TakenBy
      {
        get { return _TakenBy; }
        set { _TakenBy = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
