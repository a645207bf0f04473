/*
 * An empty message whose type carries its whole meaning; unrecognised tags survive in the
 * extension object.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestWelcomeEmail")]
    public class RequestWelcomeEmail : global::ProtoBuf.IExtensible
    {
        public RequestWelcomeEmail() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
