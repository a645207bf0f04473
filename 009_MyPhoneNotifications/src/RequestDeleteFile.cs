/*
 * Names a file by a UsersFolder enum value and a file name string. Both are optional tags, so a
 * message may carry either one, both or neither.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestDeleteFile")]
    public class RequestDeleteFile : global::ProtoBuf.IExtensible
    {
        public RequestDeleteFile() {}
        
        /// <summary>
        /// Nullable with a null default. When null, tag 1 is skipped, and a reader that finds no
        /// tag 1 leaves the property null rather than setting the enum's zero member.
        /// </summary>
        private UsersFolder? _Folder;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Folder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public UsersFolder? Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }
        private string _File;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"File", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string File
        {
            get { return _File; }
            set { _File = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
