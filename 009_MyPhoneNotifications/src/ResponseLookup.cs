/*
 * Answers a contact lookup with a repeated list of Contact messages on tag 1 and an optional
 * TotalCount on tag 2, serialized by protobuf-net.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"ResponseLookup")]
    public class ResponseLookup : global::ProtoBuf.IExtensible
    {
        public ResponseLookup() {}
        
        /// <summary>
        /// Readonly and never null; decoding appends Contact entries. Entries.Count counts only the
        /// entries in this message, while TotalCount is sent separately, and nothing here keeps the
        /// two in step.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Contact> _Entries = new global::System.Collections.Generic.List<Contact>();
        [global::ProtoBuf.ProtoMember(1, Name=@"Entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Contact> Entries
        {
            get { return _Entries; }
        }
  
        private int? _TotalCount = default(int?);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"TotalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(null)]
        public int? TotalCount
        {
            get { return _TotalCount; }
            set { _TotalCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
