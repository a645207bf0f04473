/*
 * Protobuf-net request whose only content is a repeated list of nullable integers under tag 1. The
 * list is created once, never replaced, and filled by appending both when building and when
 * decoding.
 */
using System.Collections.Generic;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestSetChatReceived")]
    public class RequestSetChatReceived : ProtoBuf.IExtensible
    {
      #region Methods
      private IExtension extensionObject;

      private readonly List<int?> _Items = new List<int?>();
      [ProtoMember(1, Name=@"Items", DataFormat = DataFormat.TwosComplement)]
      public List<int?> Items
      {
        get { return _Items; }
      }
      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
