/*
 * Reports an error as a protobuf-net message with four optional members: a message text, an
 * integer code, an integer severity and a free-form attached string. Each member is left off the
 * wire while it is null.
 */
using ProtoBuf;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"RequestWebMeetingError")]
    public class RequestWebMeetingError : global::ProtoBuf.IExtensible
    {
        public RequestWebMeetingError() {}
        
        private string _ErrorMessage = default(string);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ErrorMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }
        /// <summary>
        /// ErrorCode and Severity are bare ints with no enum or range here, so any value passes
        /// through; negative values cost ten bytes under TwosComplement.
        /// </summary>
        private int? _ErrorCode = default(int?);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ErrorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? ErrorCode
        {
            get { return _ErrorCode; }
            set { _ErrorCode = value; }
        }
        private int? _Severity = default(int?);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Severity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? Severity
        {
            get { return _Severity; }
            set { _Severity = value; }
        }
        /// <summary>
        /// Free text with no structure imposed by this class; null is left out, while an empty
        /// string is sent.
        /// </summary>
        private string _AttachedData = default(string);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AttachedData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string AttachedData
        {
            get { return _AttachedData; }
            set { _AttachedData = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
