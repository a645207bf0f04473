/*
 * Protobuf-net request carrying a required integer voicemail id and a required boolean IsHeard.
 * Unknown fields are preserved by the extension object.
 */
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestSetVoiceMailHeard")]
    public class RequestSetVoiceMailHeard : ProtoBuf.IExtensible
    {
      #region Methods
      private int? _Id;
      private bool? _IsHeard;
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=true, Name=@"Id", DataFormat=DataFormat.TwosComplement)]
      public int? Id
      {
        get { return _Id; }
        set { _Id = value; }
      }

      /// <summary>
      /// Required with no DefaultValue, so a false value is still written instead of being dropped
      /// as a default.
      /// </summary>
      [ProtoMember(2, IsRequired=true, Name=@"IsHeard", DataFormat=DataFormat.Default)]
      public bool? IsHeard
      {
        get { return _IsHeard; }
        set { _IsHeard = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
