/*
 * Holds one parking entry as a protobuf-net message: a required action code and id, an optional
 * name and number, and an optional nested LocalConnections value named WaitingCalls. Parkings
 * carries a list of these. protobuf-net reads and writes each property by its tag number. Tags it
 * does not recognise go into the extension object, so they are written back out when the object is
 * serialized again.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="ParkingInfo")]
    public class ParkingInfo : global::ProtoBuf.IExtensible
    {
        public ParkingInfo() {}
        
        private ActionType? _Action;
        /// <summary>
        /// Tags 1 and 2 are the only members marked required here. The wire identifies fields by
        /// these numbers, not by property names, so renumbering any tag breaks peers that still use
        /// the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        private int? _Id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private string _Name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Number;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        /// <summary>
        /// A nested message that is left out of the output while null; a reader that finds no tag 5
        /// leaves it null.
        /// </summary>
        private LocalConnections _WaitingCalls;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"WaitingCalls", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LocalConnections WaitingCalls
        {
            get { return _WaitingCalls; }
            set { _WaitingCalls = value; }
        }
        /// <summary>
        /// Created lazily: GetExtensionObject allocates it only when createIfMissing is true, so a
        /// message without unknown fields never holds one.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
