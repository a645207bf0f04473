/*
 * Protobuf-net request that names a conversation by its required number and the target as an
 * optional ChatRecipient message nested under tag 2.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestTransferChatTo")]
    public class RequestTransferChatTo : ProtoBuf.IExtensible
    {
      #region Methods
      private int? _IdConversation;
      private ChatRecipient _Participant;
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=true, Name=@"IdConversation", DataFormat=DataFormat.TwosComplement)]
      public int? IdConversation
      {
        get { return _IdConversation; }
        set { _IdConversation = value; }
      }

      /// <summary>
      /// A null Participant leaves tag 2 out entirely; when it is set, the recipient is written as
      /// an embedded message using its own contract.
      /// </summary>
      [ProtoMember(2, IsRequired=false, Name=@"Participant", DataFormat=DataFormat.Default)]
      [DefaultValue(default(ChatRecipient))]
      public ChatRecipient Participant
      {
        get { return _Participant; }
        set { _Participant = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
