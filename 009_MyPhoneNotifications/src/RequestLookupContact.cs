/*
 * Describes a paged contact search as a protobuf-net message: search text, Offset and Count, flags
 * for which sources to search and a sort order, all optional and null until set. ToString flattens
 * every member into one readable line, in an order that differs from the tag order.
 */
using ProtoBuf;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"RequestLookupContact")]
    public class RequestLookupContact : global::ProtoBuf.IExtensible
    {
        public RequestLookupContact() {}
        
        private string _Input = default(string);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Input", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string Input
        {
            get { return _Input; }
            set { _Input = value; }
        }
        /// <summary>
        /// Offset and Count are plain nullable ints with no range check here; null leaves the field
        /// off the wire, while 0 is sent.
        /// </summary>
        private int? _Offset = default(int?);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }
        private int? _Count = default(int?);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
        /// <summary>
        /// The boolean options are three-state: null omits the field, so only explicit true or
        /// false values are transmitted.
        /// </summary>
        private bool? _ExtIncluded = default(bool?);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ExtIncluded", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? ExtIncluded
        {
            get { return _ExtIncluded; }
            set { _ExtIncluded = value; }
        }
        /// <summary>
        /// Enum sent as its integer value; null leaves the sort order out of the message.
        /// </summary>
        private SortContactsBy? _SortBy = default(SortContactsBy?);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"SortBy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SortContactsBy? SortBy
        {
            get { return _SortBy; }
            set { _SortBy = value; }
        }
        private bool? _MustHaveEmail = default(bool?);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"MustHaveEmail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? MustHaveEmail
        {
            get { return _MustHaveEmail; }
            set { _MustHaveEmail = value; }
        }
        /// <summary>
        /// A bare int, not an enum, so any value passes through unchanged; negative values cost ten
        /// bytes under TwosComplement.
        /// </summary>
        private int? _SearchBy = default(int?);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"SearchBy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? SearchBy
        {
            get { return _SearchBy; }
            set { _SearchBy = value; }
        }
        /// <summary>
        /// SearchBridge, SearchCompany and SearchPersonal are separate flags; nothing here stops
        /// all three being null or false together.
        /// </summary>
        private bool? _SearchBridge = default(bool?);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"SearchBridge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? SearchBridge
        {
            get { return _SearchBridge; }
            set { _SearchBridge = value; }
        }
        private bool? _SearchCompany = default(bool?);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"SearchCompany", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? SearchCompany
        {
            get { return _SearchCompany; }
            set { _SearchCompany = value; }
        }
        private bool? _SearchPersonal = default(bool?);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"SearchPersonal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public bool? SearchPersonal
        {
            get { return _SearchPersonal; }
            set { _SearchPersonal = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Uses the object-array overload of string.Format, where null members, including nullables
        /// without a value, render as empty text.
        /// </summary>
        public override string ToString()
        {
            // Example: Input "ab", Count 20 and everything else null give "RequestLookupContact:
            // Input=ab, ExtIncluded=, MustHaveEmail=, SearchBy=, SearchBridge=, SearchCompany=,
            // SearchPersonal=, SortBy=, Offset=, Count=20".
            return string.Format("RequestLookupContact: Input={0}, ExtIncluded={1}, MustHaveEmail={2}, SearchBy={3}, SearchBridge={4}, SearchCompany={5}, SearchPersonal={6}, SortBy={7}, Offset={8}, Count={9}", new object[] {
                this.Input,
                this.ExtIncluded,
                this.MustHaveEmail,
                this.SearchBy,
                this.SearchBridge,
                this.SearchCompany,
                this.SearchPersonal,
                this.SortBy,
                this.Offset,
                this.Count
            });
        }
    }
}
