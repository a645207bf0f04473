/*
 * Carries two repeated string lists, Statistics and Reports, plus an optional SessionId, as a
 * protobuf-net message with the lists on tags 1 and 2.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"RequestPutWebMeetingReports")]
    public class RequestPutWebMeetingReports : global::ProtoBuf.IExtensible
    {
        public RequestPutWebMeetingReports() {}
        /// <summary>
        /// Created once and never replaced: with no setter the list is never null, an empty list
        /// writes no tag 1 entries, and decoding appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _Statistics = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, Name=@"Statistics", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> Statistics
        {
            get { return _Statistics; }
        }
  
        /// <summary>
        /// Same rules as Statistics; each string becomes its own tag 2 entry, so order and
        /// duplicates are kept.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _Reports = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name=@"Reports", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> Reports
        {
            get { return _Reports; }
        }
  
        private string _SessionId = default(string);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SessionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(string))]
        public string SessionId
        {
            get { return _SessionId; }
            set { _SessionId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
