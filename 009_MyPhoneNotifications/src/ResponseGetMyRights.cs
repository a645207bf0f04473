/*
 * Holds one optional flag, CanModifyCompanyBook, at tag 1.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="ResponseGetMyRights")]
    public class ResponseGetMyRights : global::ProtoBuf.IExtensible
    {
        public ResponseGetMyRights() {}
        
        /// <summary>
        /// Has three states: null when tag 1 was absent, otherwise true or false as sent. Any
        /// caller that wants null treated as false has to map it itself.
        /// </summary>
        private bool? _CanModifyCompanyBook;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"CanModifyCompanyBook", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? CanModifyCompanyBook
        {
            get { return _CanModifyCompanyBook; }
            set { _CanModifyCompanyBook = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
