/*
 * Declares no fields, so its encoded form is empty unless unknown tags were kept in the extension
 * object.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestServerTime")]
    public class RequestServerTime : global::ProtoBuf.IExtensible
    {
        public RequestServerTime() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
