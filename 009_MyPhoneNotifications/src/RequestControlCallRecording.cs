/*
 * Carries a recording command for one connection. The connection id, the IsLocal flag and the
 * RecordingAction value are required tags 1 to 3, and a folder string is optional at tag 4. Apart
 * from the explicit action and the optional folder, the layout matches RequestRecordCall.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestControlCallRecording")]
    public class RequestControlCallRecording : global::ProtoBuf.IExtensible
    {
        public RequestControlCallRecording() {}
        
        private int? _LocalConnectionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"LocalConnectionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? LocalConnectionId
        {
            get { return _LocalConnectionId; }
            set { _LocalConnectionId = value; }
        }
        /// <summary>
        /// A nullable bool separates unset from false; when set it goes out as a varint 0 or 1.
        /// </summary>
        private bool? _IsLocal;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsLocal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? IsLocal
        {
            get { return _IsLocal; }
            set { _IsLocal = value; }
        }
        /// <summary>
        /// The enum is written as its numeric value, so renumbering RecordingAction members changes
        /// what peers decode.
        /// </summary>
        private RecordingAction? _RecAction;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RecAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RecordingAction? RecAction
        {
            get { return _RecAction; }
            set { _RecAction = value; }
        }
        /// <summary>
        /// Optional here, unlike in RequestRecordCall, and left out while null.
        /// </summary>
        private string _Folder;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Folder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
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
