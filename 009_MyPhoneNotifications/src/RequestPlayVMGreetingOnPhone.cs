/*
 * Carries one optional file name string at tag 1. While it is null the message has no declared
 * field to write, and a reader that gets no tag 1 sees null.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestPlayVMGreetingOnPhone")]
    public class RequestPlayVMGreetingOnPhone : global::ProtoBuf.IExtensible
    {
        public RequestPlayVMGreetingOnPhone() {}
        
        private string _FileName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"FileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
