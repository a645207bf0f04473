/*
 * Holds a connection id, an IsLocal flag and a folder string, each marked required at tags 1 to 3.
 * RequestControlCallRecording shares the first two fields but adds an action and makes its folder
 * optional.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestRecordCall")]
    public class RequestRecordCall : global::ProtoBuf.IExtensible
    {
        public RequestRecordCall() {}
        
        private int? _LocalConnectionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"LocalConnectionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? LocalConnectionId
        {
            get { return _LocalConnectionId; }
            set { _LocalConnectionId = value; }
        }
        private bool? _IsLocal;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsLocal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? IsLocal
        {
            get { return _IsLocal; }
            set { _IsLocal = value; }
        }
        /// <summary>
        /// The only required string in these messages, and it has no DefaultValue attribute, unlike
        /// the optional strings elsewhere.
        /// </summary>
        private string _Folder;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Folder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
