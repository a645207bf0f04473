/*
 * Protobuf-net request holding one required integer voicemail id under tag 1. Unknown incoming
 * fields are kept in the extension object, so they are not lost on reserialization.
 */
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestPlayVoiceMail")]
    public class RequestPlayVoiceMail : ProtoBuf.IExtensible
    {
      #region Methods
      private int? _Id;
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=true, Name=@"Id", DataFormat=DataFormat.TwosComplement)]
      public int? Id
      {
        get { return _Id; }
        set { _Id = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
