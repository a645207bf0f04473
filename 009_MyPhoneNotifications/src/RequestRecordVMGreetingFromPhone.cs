/*
 * Same shape as RequestPlayVMGreetingOnPhone: a single optional FileName string at tag 1, left out
 * while null.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestRecordVMGreetingFromPhone")]
    public class RequestRecordVMGreetingFromPhone : global::ProtoBuf.IExtensible
    {
        public RequestRecordVMGreetingFromPhone() {}
        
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
