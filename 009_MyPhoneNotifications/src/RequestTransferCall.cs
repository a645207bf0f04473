/*
 * Transfers a call to a destination as a protobuf-net message with three required fields. It uses
 * the same first three tags and types as the divert message but has no voicemail flag.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestTransferCall")]
    public class RequestTransferCall : IExtensible
    {
        private int? _LocalConnectionId;
        [ProtoMember(1, IsRequired = true, Name = @"LocalConnectionId", DataFormat = DataFormat.TwosComplement)]
        public int? LocalConnectionId
        {
            get { return _LocalConnectionId; }
            set { _LocalConnectionId = value; }
        }

        private bool? _IsLocal;
        /// <summary>
        /// Because the field is required, protobuf-net writes this flag whenever it has a value,
        /// including false, so the receiver sees it alongside the id.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"IsLocal", DataFormat = DataFormat.Default)]
        public bool? IsLocal
        {
            get { return _IsLocal; }
            set { _IsLocal = value; }
        }


        private string _Destination;
        [ProtoMember(3, IsRequired = true, Name = @"Destination", DataFormat = DataFormat.Default)]
        public string Destination
        {
            get { return _Destination; }
            set { _Destination = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
