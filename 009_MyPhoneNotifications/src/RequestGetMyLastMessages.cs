/*
 * Protobuf-net request with four optional fields: a party string, a count, a starting message id
 * and a conversation number. None is required and each has a null default, so a sender sets only
 * what it needs and the rest are left off the wire.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestGetMyLastMessages")]
    public class RequestGetMyLastMessages : ProtoBuf.IExtensible
    {
      #region Methods
      private string _Party;
      private int? _Count;
      private int? _StartFromId;
      private int? _IdConversation;
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=false, Name=@"Party", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string Party
      {
        get { return _Party; }
        set { _Party = value; }
      }

      /// <summary>
      /// Count and StartFromId share the plain varint encoding. A null Count writes nothing rather
      /// than zero, so the receiver can tell an unset count from 0.
      /// </summary>
      [ProtoMember(2, IsRequired=false, Name=@"Count", DataFormat=DataFormat.TwosComplement)]
      [DefaultValue(null)]
      public int? Count
      {
        get { return _Count; }
        set { _Count = value; }
      }

      [ProtoMember(3, IsRequired=false, Name=@"StartFromId", DataFormat=DataFormat.TwosComplement)]
      [DefaultValue(null)]
      public int? StartFromId
      {
        get { return _StartFromId; }
        set { _StartFromId = value; }
      }

      [ProtoMember(4, IsRequired=false, Name=@"IdConversation", DataFormat=DataFormat.TwosComplement)]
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
