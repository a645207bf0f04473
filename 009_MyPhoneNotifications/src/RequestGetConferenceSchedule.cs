/*
 * Asks for one conference schedule by an integer Id and a PIN code. Both are marked required in
 * the protobuf contract and carry no DefaultValue, unlike the optional members elsewhere.
 */
using ProtoBuf;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"RequestGetConferenceSchedule")]
    public class RequestGetConferenceSchedule : global::ProtoBuf.IExtensible
    {
        public RequestGetConferenceSchedule() {}
        
        private int? _Id = default(int?);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Held as a string, so leading zeros in a PIN are preserved, which an integer field would
        /// drop.
        /// </summary>
        private string _PinCode = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PinCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PinCode
        {
            get { return _PinCode; }
            set { _PinCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
