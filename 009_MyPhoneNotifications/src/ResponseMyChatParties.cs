/*
 * Protobuf-net response holding three repeated fields: strings, the last chat messages and the
 * conversation records. All three lists are readonly and start empty, so decoding appends into
 * them. ToString writes a readable dump of the conversations with their recipients, then the
 * messages.
 */
using System.Collections.Generic;
using System.Text;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"ResponseMyChatParties")]
    public class ResponseMyChatParties : ProtoBuf.IExtensible
    {
      #region Methods
      private IExtension extensionObject;

      private readonly List<string> _Items = new List<string>();
      [ProtoMember(1, Name=@"Items", DataFormat = DataFormat.Default)]
      public List<string> Items
      {
        get { return _Items; }
      }

      private readonly List<ChatMessage> _LastMessages = new List<ChatMessage>();
      [ProtoMember(2, Name=@"LastMessages", DataFormat = DataFormat.Default)]
      public List<ChatMessage> LastMessages
      {
        get { return _LastMessages; }
      }

      private readonly List<ChatPartyInfo> _Participants = new List<ChatPartyInfo>();
      [ProtoMember(3, Name=@"Participants", DataFormat = DataFormat.Default)]
      public List<ChatPartyInfo> Participants
      {
        get { return _Participants; }
      }
      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      /// <summary>
      /// Prints participants first and messages second; the Items strings are not included in the
      /// output.
      /// </summary>
      public override string ToString()
      {
        var rv = new StringBuilder();
        rv.AppendLine("ResponseMyChatParties. Participants:");
        foreach(var m in Participants)
        {
          rv.AppendLine($"IdConversation={m.IdConversation}, Party={m.Party}, Name={m.PrivateName}, IsArchived={m.IsArchived}, IsExternal={m.IsExternal}, Recipients:");
          foreach(var r in m.Recipients)
          {
            // Reads r.Recipient without a null check, so every recipient entry needs Recipient
            // set. With BridgeNumber 2 and ExtNumber 100, the line starts "   Ext=2@100, Name=".
            rv.Append("   Ext=" + r.Recipient.BridgeNumber + "@" + r.Recipient.ExtNumber + ", Name=" + r.Recipient.Name);
            // The flag text is added only when the nullable has a value, so for unset recipients
            // the line ends after the name.
            if(r.IsAnonymousActive.HasValue)
              rv.Append($", IsAnonymousActive={r.IsAnonymousActive}");
            rv.AppendLine();
          }
        }
        rv.AppendLine("LastMessages:");
        foreach(var m in LastMessages)
          rv.AppendLine(m.ToString());
        return rv.ToString();
      }
    }
}
