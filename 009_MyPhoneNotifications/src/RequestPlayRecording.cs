/*
 * Identifies a recording either by file name at tag 1 or by numeric id at tag 2, and both are
 * optional.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestPlayRecording")]
    public class RequestPlayRecording : global::ProtoBuf.IExtensible
    {
        public RequestPlayRecording() {}
        
        private string _File;
        /// <summary>
        /// The Obsolete attribute makes the compiler warn on any code that reads or sets File, but
        /// protobuf-net still reads and writes it at tag 1.
        /// </summary>
        [global::System.Obsolete]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"File", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string File
        {
            get { return _File; }
            set { _File = value; }
        }
        /// <summary>
        /// Being nullable, Id lets a message carry only the name, only the id, both or neither.
        /// </summary>
        private int? _Id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
