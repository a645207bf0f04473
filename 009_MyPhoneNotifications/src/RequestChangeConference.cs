/*
 * Holds five optional string fields of a conference-change request for protobuf-net, tagged 1 to
 * 5. Each is written as a length-prefixed UTF-8 string only when it is non-null, so unset fields
 * add no bytes to the message.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestChangeConference")]
    public class RequestChangeConference : IExtensible
    {
        private string _method;
        /// <summary>
        /// Only the tag number goes on the wire, while the Name text is used for schema output.
        /// Renaming the property keeps compatibility, but changing the number does not.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"method", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string method
        {
            get { return _method; }
            set { _method = value; }
        }

        private string _member;
        [ProtoMember(2, IsRequired = false, Name = @"member", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string member
        {
            get { return _member; }
            set { _member = value; }
        }

        private string _mute;
        [ProtoMember(3, IsRequired = false, Name = @"mute", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string mute
        {
            get { return _mute; }
            set { _mute = value; }
        }

        private string _hold;
        [ProtoMember(4, IsRequired = false, Name = @"hold", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string hold
        {
            get { return _hold; }
            set { _hold = value; }
        }

        private string _pin;
        [ProtoMember(5, IsRequired = false, Name = @"pin", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string pin
        {
            get { return _pin; }
            set { _pin = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Creates the store for unrecognised fields lazily when createIfMissing is true; with
        /// false it returns the existing store, or null if none exists yet.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
