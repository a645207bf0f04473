/*
 * Protobuf-net request that names a conversation by a required number and carries three optional
 * changes: an archive flag, a private name and a public name. Each optional field has a null
 * default and goes on the wire only when set. A receiver can therefore tell a field left alone
 * from one given a value.
 */
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestUpdateConversation")]
    public class RequestUpdateConversation : ProtoBuf.IExtensible
    {
      #region Methods
      private int? _IdConversation;
      private bool? _IsArchived;
      private string _PrivateName;
      private string _PublicName;
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=true, Name=@"IdConversation", DataFormat=DataFormat.TwosComplement)]
      public int? IdConversation
      {
        get { return _IdConversation; }
        set { _IdConversation = value; }
      }

      /// <summary>
      /// Nullable, so false is sent as an explicit value, while null means the flag is absent from
      /// the message.
      /// </summary>
      [ProtoMember(2, IsRequired=false, Name=@"IsArchived", DataFormat=DataFormat.Default)]
      [DefaultValue(null)]
      public bool? IsArchived
      {
        get { return _IsArchived; }
        set { _IsArchived = value; }
      }

      [ProtoMember(3, IsRequired=false, Name=@"PrivateName", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string PrivateName
      {
        get { return _PrivateName; }
        set { _PrivateName = value; }
      }

      [ProtoMember(4, IsRequired=false, Name=@"PublicName", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string PublicName
      {
        get { return _PublicName; }
        set { _PublicName = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
