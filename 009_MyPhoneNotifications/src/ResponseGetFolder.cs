/*
 * Returns an optional UsersFolder value at tag 1 and that folder's file names as repeated strings
 * at tag 2. The folder field matches the one in RequestGetFolder.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="ResponseGetFolder")]
    public class ResponseGetFolder : global::ProtoBuf.IExtensible
    {
        public ResponseGetFolder() {}
        
        private UsersFolder? _Folder;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Folder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public UsersFolder? Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }
        /// <summary>
        /// Each name is written as its own tag-2 entry in list order and is read back in that
        /// order. An empty list writes nothing, and because the list is read-only, reading appends
        /// to whatever the instance already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _Files = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name=@"Files", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> Files
        {
            get { return _Files; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
