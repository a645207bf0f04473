/*
 * Declares a protobuf-net message with no members, so it serializes to zero bytes; any fields that
 * arrive are held only in extensionObject.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestGetSystemParameters")]
    public class RequestGetSystemParameters : IExtensible
    {

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
