/*
 * Groups ParkingInfo entries under one required action code at tag 1, with the entries as a
 * repeated field at tag 2.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="Parkings")]
    public class Parkings : global::ProtoBuf.IExtensible
    {
        public Parkings() {}
        
        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        /// <summary>
        /// Created with the object and exposed without a setter, so protobuf-net adds each tag-2
        /// element to this same list. An empty list writes nothing, and reading into an instance
        /// that already has items appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ParkingInfo> _Items = new global::System.Collections.Generic.List<ParkingInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ParkingInfo> Items
        {
            get { return _Items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
