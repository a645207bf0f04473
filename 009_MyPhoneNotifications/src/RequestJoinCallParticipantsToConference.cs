/*
 * Asks for the parties of a connection to be joined into a conference, as a protobuf-net message.
 * Fields 1 and 2 are required, while the PIN and the participant option are optional and are
 * written only when set.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestJoinCallParticipantsToConference")]
    public class RequestJoinCallParticipantsToConference : IExtensible
    {
        private int? _LocalConnectionId;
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

        private string _ConferencePIN;
        /// <summary>
        /// Null leaves tag 3 off the wire entirely, but an empty string differs from the null
        /// default and is still written as a zero-length field.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"ConferencePIN", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string ConferencePIN
        {
            get { return _ConferencePIN; }
            set { _ConferencePIN = value; }
        }

        private OptConnectParticipant? _Participants;
        /// <summary>
        /// The nullable value is sent as a varint under tag 4 only when it has a value; null omits
        /// the field.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"Participants", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((string)null)]
        public OptConnectParticipant? Participants
        {
            get { return _Participants; }
            set { _Participants = value; }
        }


        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
