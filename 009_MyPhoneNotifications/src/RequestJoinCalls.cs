/*
 * Carries a device contact and two connection ids for joining calls, as a protobuf-net message
 * with three required fields tagged 1 to 3.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestJoinCalls")]
    public class RequestJoinCalls : IExtensible
    {
        private string _DeviceContact;
        [ProtoMember(1, IsRequired = true, Name = @"DeviceContact", DataFormat = DataFormat.Default)]
        public string DeviceContact
        {
            get { return _DeviceContact; }
            set { _DeviceContact = value; }
        }

        private int? _MovePartyOfLocalConnectionId;
        /// <summary>
        /// Both ids use TwosComplement varints, so an id of 5 costs one byte and 128 costs two
        /// bytes (80 01).
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"MovePartyOfLocalConnectionId", DataFormat = DataFormat.TwosComplement)]
        public int? MovePartyOfLocalConnectionId
        {
            get { return _MovePartyOfLocalConnectionId; }
            set { _MovePartyOfLocalConnectionId = value; }
        }


        private int? _ReplaceLocalConnectionIdWithMovedParty;
        /// <summary>
        /// Tag 3 must stay distinct from tag 2, even though both hold connection ids, because the
        /// reader matches values to properties only by number.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"ReplaceLocalConnectionIdWithMovedParty", DataFormat = DataFormat.TwosComplement)]
        public int? ReplaceLocalConnectionIdWithMovedParty
        {
            get { return _ReplaceLocalConnectionIdWithMovedParty; }
            set { _ReplaceLocalConnectionIdWithMovedParty = value; }
        }


        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
