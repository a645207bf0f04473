/*
 * Returns system-wide settings to a client as a protobuf-net message in which every field is
 * optional, so a reply may carry any subset of them. Strings travel as length-prefixed UTF-8,
 * flags as varints of 0 or 1, and the two numeric fields as varints. Tags run from 1 to 20 with 14
 * unmapped, so a field 14 arriving on the wire is stored in extensionObject rather than on a
 * property.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"ResponseSystemParameters")]
    public class ResponseSystemParameters : IExtensible
    {
        private string _VmailDialCode;
        /// <summary>
        /// Null, the declared default, omits the tag, so a receiver reading a partial reply sees
        /// null for each absent field rather than an empty string.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"VmailDialCode", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string VmailDialCode
        {
            get { return _VmailDialCode; }
            set { _VmailDialCode = value; }
        }

        private string _IntercomDialCode;
        [ProtoMember(2, IsRequired = false, Name = @"IntercomDialCode", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string IntercomDialCode
        {
            get { return _IntercomDialCode; }
            set { _IntercomDialCode = value; }
        }

        private string _Custom1Name;
        /// <summary>
        /// Custom1Name and Custom2Name are plain text under tags 3 and 4. An empty string is
        /// written as a zero-length field, which is distinct from null, which writes nothing.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"Custom1Name", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string Custom1Name
        {
            get { return _Custom1Name; }
            set { _Custom1Name = value; }
        }

        private string _Custom2Name;
        [ProtoMember(4, IsRequired = false, Name = @"Custom2Name", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string Custom2Name
        {
            get { return _Custom2Name; }
            set { _Custom2Name = value; }
        }


        private string _WebMeetingURI;
        [ProtoMember(5, IsRequired = false, Name = @"WebMeetingURI", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string WebMeetingURI
        {
            get { return _WebMeetingURI; }
            set { _WebMeetingURI = value; }
        }

        private string _WebRtcGatewayDn;
        /// <summary>
        /// The string is copied onto the wire unchanged, so its format is whatever the sender
        /// placed there.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"WebRtcGatewayDn", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string WebRtcGatewayDn
        {
            get { return _WebRtcGatewayDn; }
            set { _WebRtcGatewayDn = value; }
        }

        private string _WebMeetingParameters;
        /// <summary>
        /// WebMeetingParameters is a single string field, and any structure inside it is not
        /// visible to the serializer.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"WebMeetingParameters", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string WebMeetingParameters
        {
            get { return _WebMeetingParameters; }
            set { _WebMeetingParameters = value; }
        }

        private string _WebMeetingBestMCU;
        [ProtoMember(8, IsRequired = false, Name = @"WebMeetingBestMCU", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string WebMeetingBestMCU
        {
            get { return _WebMeetingBestMCU; }
            set { _WebMeetingBestMCU = value; }
        }

        private string _DialCodeProfile;
        [ProtoMember(9, IsRequired = false, Name = @"DialCodeProfile", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string DialCodeProfile
        {
            get { return _DialCodeProfile; }
            set { _DialCodeProfile = value; }
        }

        private string _LoggedInQueue;
        /// <summary>
        /// LoggedInQueue and LoggedOutQueue use separate tags, 10 and 11, so either one can be
        /// present without the other.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"LoggedInQueue", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string LoggedInQueue
        {
            get { return _LoggedInQueue; }
            set { _LoggedInQueue = value; }
        }

        private string _LoggedOutQueue;
        [ProtoMember(11, IsRequired = false, Name = @"LoggedOutQueue", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string LoggedOutQueue
        {
            get { return _LoggedOutQueue; }
            set { _LoggedOutQueue = value; }
        }

        private bool? _IsLastFirst;
        /// <summary>
        /// As a nullable flag, it has three distinct states after reading: absent gives null, and
        /// the two set values give false or true.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"IsLastFirst", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public bool? IsLastFirst
        {
            get { return _IsLastFirst; }
            set { _IsLastFirst = value; }
        }

        private int? _PhonebookMinMatch;
        /// <summary>
        /// TwosComplement varint: a minimum match of 7 is the single byte 07 and 1000 is E8 07,
        /// while a negative value would cost ten bytes.
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name = @"PhonebookMinMatch", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((string)null)]
        public int? PhonebookMinMatch
        {
            get { return _PhonebookMinMatch; }
            set { _PhonebookMinMatch = value; }
        }

        private string _CstaUserAgents;
        /// <summary>
        /// Tag 15 directly follows 13 in this class. Field numbers need not be contiguous, and only
        /// the number, not the position, ties a wire value to this property.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name = @"CstaUserAgents", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string CstaUserAgents
        {
            get { return _CstaUserAgents; }
            set { _CstaUserAgents = value; }
        }

        private string _HotelIvr;
        [ProtoMember(16, IsRequired = false, Name = @"HotelIvr", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public string HotelIvr
        {
            get { return _HotelIvr; }
            set { _HotelIvr = value; }
        }

        private bool? _ConfCallParticipants;
        /// <summary>
        /// Decoded as false for a wire value of 0 and true for 1.
        /// </summary>
        [ProtoMember(17, IsRequired = false, Name = @"ConfCallParticipants", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public bool? ConfCallParticipants
        {
            get { return _ConfCallParticipants; }
            set { _ConfCallParticipants = value; }
        }

        private bool? _ChatIsEnabled;
        [ProtoMember(18, IsRequired = false, Name = @"ChatIsEnabled", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public bool? ChatIsEnabled
        {
            get { return _ChatIsEnabled; }
            set { _ChatIsEnabled = value; }
        }

        private bool? _AllowWebrtcEndpoint;
        [ProtoMember(19, IsRequired = false, Name = @"AllowWebrtcEndpoint", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public bool? AllowWebrtcEndpoint
        {
            get { return _AllowWebrtcEndpoint; }
            set { _AllowWebrtcEndpoint = value; }
        }

        private ulong? _MaxChatAttachmentFileSize;
        /// <summary>
        /// The unsigned size is a plain varint: 10,485,760 takes four bytes (80 80 80 05), and
        /// values up to ulong.MaxValue fit in ten.
        /// </summary>
        [ProtoMember(20, IsRequired = false, Name = @"MaxChatAttachmentFileSize", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((string)null)]
        public ulong? MaxChatAttachmentFileSize
        {
            get { return _MaxChatAttachmentFileSize; }
            set { _MaxChatAttachmentFileSize = value; }
        }


        /// <summary>
        /// Holds fields whose tags are not mapped above, such as 14 or any tag past 20, so a reply
        /// read into this type and re-serialized keeps them.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit implementation, so it is reached only through the IExtensible interface that
        /// protobuf-net calls and not through the class's public members.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
