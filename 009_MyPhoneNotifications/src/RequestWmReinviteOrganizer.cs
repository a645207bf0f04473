/*
 * Carries one optional string, the participant name at tag 1. If it is left null nothing declared
 * is written, and a reader then sees ParticipantName as null.
 */
namespace MyPhone.Notifications
{
    
    [global::ProtoBuf.ProtoContract(Name="RequestWmReinviteOrganizer")]
    public class RequestWmReinviteOrganizer : global::ProtoBuf.IExtensible
    {
        public RequestWmReinviteOrganizer() {}
        
        private string _ParticipantName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ParticipantName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string ParticipantName
        {
            get { return _ParticipantName; }
            set { _ParticipantName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
