/*
 * Returns the monitored state as two repeated protobuf-net fields, conversations and messages. The
 * two lists are independent, and nothing here links a message to its conversation entry.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ResponseChatMonitoring")]
  public partial class ResponseChatMonitoring : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// A get-only list created once. protobuf-net adds each decoded tag 1 element to it, so a
    /// message with no conversations reads as an empty list, never as null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChatPartyInfo> _Conversations = new global::System.Collections.Generic.List<ChatPartyInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Conversations", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatPartyInfo> Conversations
    {
      get { return _Conversations; }
    }

    /// <summary>
    /// Follows the same pattern under tag 2. Deserializing into a reused instance appends to the
    /// existing messages instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChatMessage> _Messages = new global::System.Collections.Generic.List<ChatMessage>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatMessage> Messages
    {
      get { return _Messages; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
