/*
 * A message with a single member: a local connection id at required tag 1.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestConnectionAccessRights")]
    public class RequestConnectionAccessRights : global::ProtoBuf.IExtensible
    {
        public RequestConnectionAccessRights() {}
        
        /// <summary>
        /// TwosComplement sends the int as a standard varint, so an id such as 5 takes one byte and
        /// any negative id takes ten.
        /// </summary>
        private int? _LocalConnectionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"LocalConnectionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? LocalConnectionId
        {
            get { return _LocalConnectionId; }
            set { _LocalConnectionId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
