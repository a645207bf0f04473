/*
 * Protobuf-net request that lists what to delete as two repeated fields, one of strings and one of
 * conversation numbers. Both lists start empty and are filled by adding to them, since neither can
 * be replaced.
 */
using System.Collections.Generic;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"RequestDeleteChat")]
    public class RequestDeleteChat : ProtoBuf.IExtensible
    {
      #region Methods
      private IExtension extensionObject;

      private readonly List<string> _Items = new List<string>();
      [ProtoMember(1, Name=@"Items", DataFormat = DataFormat.Default)]
      public List<string> Items
      {
        get { return _Items; }
      }

      private readonly List<int?> _ConversationIds = new List<int?>();
      /// <summary>
      /// Each entry is sent under tag 2 as a plain varint; an empty list writes nothing for this
      /// field.
      /// </summary>
      [ProtoMember(2, Name=@"ConversationIds", DataFormat = DataFormat.TwosComplement)]
      public List<int?> ConversationIds
      {
        get { return _ConversationIds; }
      }
      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
