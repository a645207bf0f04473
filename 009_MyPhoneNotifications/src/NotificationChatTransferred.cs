/*
 * Protobuf-net notification pairing the conversation data with the recipient who moved it.
 * PartyInfo is the only required field, and ToString embeds the conversation's own multi-line text
 * after the transferrer.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"NotificationChatTransferred")]
    public class NotificationChatTransferred : ProtoBuf.IExtensible
    {
      #region Methods
      private ChatPartyInfo _PartyInfo;
      private ChatRecipient _TransferredBy;
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=true, Name=@"PartyInfo", DataFormat=DataFormat.Default)]
      public ChatPartyInfo PartyInfo
      {
        get { return _PartyInfo; }
        set { _PartyInfo = value; }
      }

      [ProtoMember(2, IsRequired=false, Name=@"TransferredBy", DataFormat=DataFormat.Default)]
      [DefaultValue(default(ChatRecipient))]
      public ChatRecipient TransferredBy
      {
        get { return _TransferredBy; }
        set { _TransferredBy = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      /// <summary>
      /// Calls PartyInfo.ToString() directly, so PartyInfo must be set before this is logged or it
      /// throws; a null TransferredBy just prints as empty.
      /// </summary>
      public override string ToString()
        => $"NotificationChatTransferred: TransferredBy={TransferredBy}, PartyInfo={PartyInfo.ToString()}";
    }
}
