/*
 * Declares no fields, so it serializes to nothing beyond whatever unknown tags its extension
 * object holds.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestGetMyRights")]
    public class RequestGetMyRights : global::ProtoBuf.IExtensible
    {
        public RequestGetMyRights() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
