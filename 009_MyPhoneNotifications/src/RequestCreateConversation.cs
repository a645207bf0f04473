/*
 * Protobuf-net request whose four fields are all optional: a party string, a public name, a
 * conversation number and a private name. Each has a null default, so only the fields a caller
 * sets are put on the wire, and the receiver sees the rest as absent.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestCreateConversation")]
    public class RequestCreateConversation : ProtoBuf.IExtensible
    {
      #region Methods
      private string _Party;
      private string _PublicName;
      private int? _IdConversation;
      private string _PrivateName;
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=false, Name=@"Party", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string Party
      {
        get { return _Party; }
        set { _Party = value; }
      }

      [ProtoMember(2, IsRequired=false, Name=@"PublicName", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string PublicName
      {
        get { return _PublicName; }
        set { _PublicName = value; }
      }

      /// <summary>
      /// Tag 3 sits between the two name tags; tag numbers, not member order, define the wire
      /// layout, so renumbering any of them breaks compatibility with peers.
      /// </summary>
      [ProtoMember(3, IsRequired=false, Name=@"IdConversation", DataFormat=DataFormat.TwosComplement)]
      [DefaultValue(null)]
      public int? IdConversation
      {
        get { return _IdConversation; }
        set { _IdConversation = value; }
      }

      [ProtoMember(4, IsRequired=false, Name=@"PrivateName", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string PrivateName
      {
        get { return _PrivateName; }
        set { _PrivateName = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
