/*
 * Six optional string slots sit at tags 1 to 6, in the same layout as ResponseGreetings: Default,
 * Available, Away, OutOfOffice, Custom1 and Custom2. Only slots that are not null reach the wire,
 * so a sender can fill just the ones it wants carried, and a reader sees null for every slot
 * absent from the bytes. Because both types use matching tags and types, bytes written from one
 * decode into the other with the same slot values.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestSetGreetings")]
    public class RequestSetGreetings : global::ProtoBuf.IExtensible
    {
        public RequestSetGreetings() {}
        
        /// <summary>
        /// DefaultValue(null) marks null as the value protobuf-net skips, which is why unset slots
        /// cost no bytes.
        /// </summary>
        private string _Default;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Default", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Default
        {
            get { return _Default; }
            set { _Default = value; }
        }
        private string _Available;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Available", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Available
        {
            get { return _Available; }
            set { _Available = value; }
        }
        private string _Away;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Away", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Away
        {
            get { return _Away; }
            set { _Away = value; }
        }
        private string _OutOfOffice;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"OutOfOffice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string OutOfOffice
        {
            get { return _OutOfOffice; }
            set { _OutOfOffice = value; }
        }
        /// <summary>
        /// Custom1 and Custom2 take tags 5 and 6. A further slot needs an unused tag above 6; older
        /// readers then treat it as unknown and keep it in their extension object.
        /// </summary>
        private string _Custom1;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Custom1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Custom1
        {
            get { return _Custom1; }
            set { _Custom1 = value; }
        }
        private string _Custom2;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Custom2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Custom2
        {
            get { return _Custom2; }
            set { _Custom2 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
