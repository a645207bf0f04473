/*
 * Protobuf-net message contract carrying one optional conversation number. Unknown fields read
 * from the wire are kept in the extension object, so they survive a read followed by a rewrite.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"AnonymousSessionClosed")]
    public class AnonymousSessionClosed : ProtoBuf.IExtensible
    {
      #region Methods
      private int? _IdConversation;
      /// <summary>
      /// Holds fields whose tags this contract does not know; Extensible.GetExtensionObject creates
      /// it only when createIfMissing is true, so it stays null otherwise.
      /// </summary>
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=false, Name=@"IdConversation", DataFormat=DataFormat.TwosComplement)]
      [DefaultValue(null)]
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
