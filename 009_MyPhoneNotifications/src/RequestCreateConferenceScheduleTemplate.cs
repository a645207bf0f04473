/*
 * An empty protobuf-net message with no fields of its own; its type alone carries the request, and
 * any fields present on the wire are kept only in the extension object.
 */
using ProtoBuf;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"RequestCreateConferenceScheduleTemplate")]
    public class RequestCreateConferenceScheduleTemplate : global::ProtoBuf.IExtensible
    {
        public RequestCreateConferenceScheduleTemplate() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
