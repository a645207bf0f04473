/*
 * Carries no fields: an empty protobuf-net message whose type alone is the request, and unlike
 * RequestStartChatMonitoring it names no queue.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestStopChatMonitoring")]
  public partial class RequestStopChatMonitoring : global::ProtoBuf.IExtensible
  {

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
