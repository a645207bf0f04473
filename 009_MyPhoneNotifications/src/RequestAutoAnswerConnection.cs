/*
 * Carries one connection id as a protobuf-net message: field 1 is written as a plain varint, and
 * fields the class does not map are kept in extensionObject so they survive re-serialization.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestAutoAnswerConnection")]
    public class RequestAutoAnswerConnection : IExtensible
    {
        private int? _LocalConnectionId;
        [ProtoMember(1, IsRequired = true, Name = @"LocalConnectionId", DataFormat = DataFormat.TwosComplement)]
        public int? LocalConnectionId
        {
            get { return _LocalConnectionId; }
            set { _LocalConnectionId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
