/*
 * Carries one optional Contact update at tag 1, and Update is null when that tag is absent.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="ResponsePhonebookChanged")]
    public class ResponsePhonebookChanged : global::ProtoBuf.IExtensible
    {
        public ResponsePhonebookChanged() {}
        
        private Contact _Update;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Update", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Contact Update
        {
            get { return _Update; }
            set { _Update = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
