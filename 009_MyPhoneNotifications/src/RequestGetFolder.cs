/*
 * Carries one optional UsersFolder value at tag 1 and formats it for display. ResponseGetFolder
 * repeats this folder field and adds a file list.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestGetFolder")]
    public class RequestGetFolder : global::ProtoBuf.IExtensible
    {
        public RequestGetFolder() {}
        
        private UsersFolder? _Folder;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Folder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public UsersFolder? Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Interpolating an unset nullable yields an empty string, so a message with no folder
        /// prints as "RequestGetFolder: Folder=".
        /// </summary>
        public override string ToString()
        {
            return $"RequestGetFolder: Folder={Folder}";
        }
    }
    
}
