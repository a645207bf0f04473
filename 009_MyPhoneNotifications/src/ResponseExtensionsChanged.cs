/*
 * Pairs an optional DnType value at tag 1 with an optional Contact update at tag 2.
 * ResponsePhonebookChanged carries the same Contact type at its tag 1, without a type.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="ResponseExtensionsChanged")]
    public class ResponseExtensionsChanged : global::ProtoBuf.IExtensible
    {
        public ResponseExtensionsChanged() {}
        
        private DnType? _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DnType? Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// A nested message. When it is null, tag 2 is absent and a reader leaves Update null, so
        /// consumers must cope with a missing contact even when Type is set.
        /// </summary>
        private Contact _Update;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Update", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Contact Update
        {
            get { return _Update; }
            set { _Update = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
