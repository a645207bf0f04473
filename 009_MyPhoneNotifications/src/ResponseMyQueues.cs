/*
 * Returns a list of queue numbers as strings under repeated tag 1.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ResponseMyQueues")]
  public partial class ResponseMyQueues : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// A read-only reference created once. protobuf-net appends decoded entries to it, so a
    /// response with no queues yields an empty list rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _QueueNumber = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"QueueNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> QueueNumber
    {
      get { return _QueueNumber; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
