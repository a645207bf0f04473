/*
 * Carries a queue status change. The queue id and the new boolean status are required tags 1 and
 * 3, and an agent id is optional at tag 2.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestSetQueueStatus")]
    public class RequestSetQueueStatus : global::ProtoBuf.IExtensible
    {
        public RequestSetQueueStatus() {}
        
        private int? _QueueId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"QueueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? QueueId
        {
            get { return _QueueId; }
            set { _QueueId = value; }
        }
        /// <summary>
        /// The only optional member. While it is null, tag 2 is skipped and the message names just
        /// the queue and the status.
        /// </summary>
        private int? _AgentId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AgentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }
        /// <summary>
        /// Nullable, so an unset value reads as null instead of false; a set value is written as a
        /// varint 0 or 1.
        /// </summary>
        private bool? _NewQueueStatus;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NewQueueStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? NewQueueStatus
        {
            get { return _NewQueueStatus; }
            set { _NewQueueStatus = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
