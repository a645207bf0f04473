/*
 * Describes a call divert as a protobuf-net message with four fields, all marked required. Because
 * of that, protobuf-net writes each field whenever it holds a value, including false for the two
 * flags.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestDivertCall")]
    public class RequestDivertCall : IExtensible
    {
        private int? _LocalConnectionId;
        /// <summary>
        /// TwosComplement writes the id as a standard varint: 300 becomes the two bytes AC 02,
        /// while any negative id takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"LocalConnectionId", DataFormat = DataFormat.TwosComplement)]
        public int? LocalConnectionId
        {
            get { return _LocalConnectionId; }
            set { _LocalConnectionId = value; }
        }

        private bool? _IsLocal;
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

        private bool? _vmail;
        /// <summary>
        /// Encoded as a varint of 0 or 1, which is one byte after the tag.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"vmail", DataFormat = DataFormat.Default)]
        public bool? vmail
        {
            get { return _vmail; }
            set { _vmail = value; }
        }


        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
