/*
 * Same layout as Parkings: a required action code at tag 1 and a repeated list of
 * WebRtcInboundRule items at tag 2.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestUpdateWebRtcInboundRules")]
    public class RequestUpdateWebRtcInboundRules : global::ProtoBuf.IExtensible
    {
        public RequestUpdateWebRtcInboundRules() {}
        
        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        /// <summary>
        /// A getter-only list created with the object, so it is never null. protobuf-net appends
        /// each tag-2 element it reads, which means reading twice into one instance leaves both
        /// sets of entries in the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WebRtcInboundRule> _Items = new global::System.Collections.Generic.List<WebRtcInboundRule>();
        [global::ProtoBuf.ProtoMember(2, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WebRtcInboundRule> Items
        {
            get { return _Items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
