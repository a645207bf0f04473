/*
 * Requests a call to a destination as a protobuf-net message. Only Destination is required; the
 * intercom flag and the device id are written only when the sender sets them.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestMakeCall")]
    public class RequestMakeCall : IExtensible
    {
        private string _Destination;
        [ProtoMember(1, IsRequired = true, Name = @"Destination", DataFormat = DataFormat.Default)]
        public string Destination
        {
            get { return _Destination; }
            set { _Destination = value; }
        }

        private bool? _UseIntercomToSource;
        /// <summary>
        /// Null means the flag is absent, and a receiver can tell this apart from an explicit
        /// false, because a set false is still written as a varint 0 and reads back as false.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"UseIntercomToSource", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public bool? UseIntercomToSource
        {
            get { return _UseIntercomToSource; }
            set { _UseIntercomToSource = value; }
        }

        private string _DeviceID;
        [ProtoMember(3, IsRequired = false, Name = @"DeviceID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string DeviceID
        {
            get { return _DeviceID; }
            set { _DeviceID = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
