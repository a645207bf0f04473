/*
 * Reports two server timestamps, arrival and send. Each has a DateTime member and a nullable
 * millisecond count, all optional at tags 1 to 4.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="ResponseServerTime")]
    public class ResponseServerTime : global::ProtoBuf.IExtensible
    {
        public ResponseServerTime() {}
        
        /// <summary>
        /// DateTime is not nullable, so when tag 1 is absent the property keeps default(DateTime),
        /// which is DateTime.MinValue. A reader cannot tell an absent time from that value.
        /// </summary>
        private System.DateTime _ArrivedAtServerLocalUTCtime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ArrivedAtServerLocalUTCtime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public System.DateTime ArrivedAtServerLocalUTCtime
        {
            get { return _ArrivedAtServerLocalUTCtime; }
            set { _ArrivedAtServerLocalUTCtime = value; }
        }
        private System.DateTime _SentAtServerLocalUTCtime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SentAtServerLocalUTCtime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public System.DateTime SentAtServerLocalUTCtime
        {
            get { return _SentAtServerLocalUTCtime; }
            set { _SentAtServerLocalUTCtime = value; }
        }
        /// <summary>
        /// Unlike the DateTime members, these counts are nullable and read as null when absent.
        /// When present they are sent as varints, so a value such as 250 takes two bytes.
        /// </summary>
        private int? _ArrivedAtMSecs;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ArrivedAtMSecs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? ArrivedAtMSecs
        {
            get { return _ArrivedAtMSecs; }
            set { _ArrivedAtMSecs = value; }
        }
        private int? _SentAtMSecs;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"SentAtMSecs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? SentAtMSecs
        {
            get { return _SentAtMSecs; }
            set { _SentAtMSecs = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
