/*
 * Protobuf-net response carrying a repeated list of ChatMessage entries under tag 1, filled by
 * appending into the readonly list. ToString prints a header line and then each message's own text
 * on its own line.
 */
using System.Collections.Generic;
using System.Text;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"ResponseMyMessages")]
    public class ResponseMyMessages : ProtoBuf.IExtensible
    {
      #region Methods
      private IExtension extensionObject;

      private readonly List<ChatMessage> _Messages = new List<ChatMessage>();
      [ProtoMember(1, Name=@"Messages", DataFormat = DataFormat.Default)]
      public List<ChatMessage> Messages
      {
        get { return _Messages; }
      }
      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      public override string ToString()
      {
        // An empty message list still yields the header line on its own.
        var rv = new StringBuilder();
        rv.AppendLine("ResponseMyMessages. Messages:");
        foreach(var m in Messages)
          rv.AppendLine(m.ToString());
        return rv.ToString();
      }
    }
}
