/*
 * A field-free protobuf-net message, so the request is told apart by its type alone; unknown
 * incoming fields are kept in the extension object.
 */
using ProtoBuf;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"RequestMyInfo")]
    public class RequestMyInfo : global::ProtoBuf.IExtensible
    {
        public RequestMyInfo() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
