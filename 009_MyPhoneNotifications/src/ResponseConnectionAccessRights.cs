/*
 * Holds a single required integer, ConnectionCapabilities, at tag 1.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="ResponseConnectionAccessRights")]
    public class ResponseConnectionAccessRights : global::ProtoBuf.IExtensible
    {
        public ResponseConnectionAccessRights() {}
        
        /// <summary>
        /// This class gives individual values no meaning. TwosComplement writes the int as a
        /// standard varint, so a value of 300 takes two bytes and a negative value takes ten.
        /// </summary>
        private int? _ConnectionCapabilities;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ConnectionCapabilities", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? ConnectionCapabilities
        {
            get { return _ConnectionCapabilities; }
            set { _ConnectionCapabilities = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
