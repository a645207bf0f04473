/*
 * Protobuf-net request naming a single voicemail by its required integer id, encoded as a plain
 * varint under tag 1. Any extra wire fields are kept by the extension object.
 */
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestDeleteVoiceMail")]
    public class RequestDeleteVoiceMail : ProtoBuf.IExtensible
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
