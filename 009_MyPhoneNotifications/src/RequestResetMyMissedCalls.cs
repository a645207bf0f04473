/*
 * A field-less message: the type alone is sent, and anything extra that arrives is held in the
 * extension object.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestResetMyMissedCalls")]
    public class RequestResetMyMissedCalls : global::ProtoBuf.IExtensible
    {
        public RequestResetMyMissedCalls() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
