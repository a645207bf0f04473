/*
 * An empty protobuf-net message with no declared fields, so its type is its whole content. Any
 * tags it receives are kept in the extension object.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestGetGreetings")]
    public class RequestGetGreetings : global::ProtoBuf.IExtensible
    {
        public RequestGetGreetings() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
