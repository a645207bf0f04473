/*
 * Identifies the connection to pick up with one required id, written as a varint under tag 1;
 * unknown fields read from the wire are retained through the explicit IExtensible implementation.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestPickupCall")]
    public class RequestPickupCall : IExtensible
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
