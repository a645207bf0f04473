/*
 * Protobuf-net response that wraps one ChatPartyInfo, nested whole under tag 1, together with an
 * optional IsNew flag. Both fields are optional and default to null.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"ResponseConversationInfo")]
    public class ResponseConversationInfo : ProtoBuf.IExtensible
    {
      #region Methods
      private ChatPartyInfo _Conversation;
      private bool? _IsNew;
      private IExtension extensionObject;

      /// <summary>
      /// Embedded as a sub-message; when null, tag 1 is left out, so readers must allow for a
      /// response with no conversation.
      /// </summary>
      [ProtoMember(1, IsRequired=false, Name=@"Conversation", DataFormat=DataFormat.Default)]
      [DefaultValue(default(ChatPartyInfo))]
      public ChatPartyInfo Conversation
      {
        get { return _Conversation; }
        set { _Conversation = value; }
      }

      [ProtoMember(2, IsRequired=false, Name=@"IsNew", DataFormat=DataFormat.Default)]
      [DefaultValue(null)]
      public bool? IsNew
      {
        get { return _IsNew; }
        set { _IsNew = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
