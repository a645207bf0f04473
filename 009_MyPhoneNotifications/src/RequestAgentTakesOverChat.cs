/*
 * Protobuf-net request carrying only the required number of the conversation being taken over.
 * Unrecognized fields sent with it are kept through the IExtensible extension object instead of
 * being dropped.
 */
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestAgentTakesOverChat")]
    public class RequestAgentTakesOverChat : ProtoBuf.IExtensible
    {
      #region Methods
      private int? _IdConversation;
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=true, Name=@"IdConversation", DataFormat=DataFormat.TwosComplement)]
      public int? IdConversation
      {
        get { return _IdConversation; }
        set { _IdConversation = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
