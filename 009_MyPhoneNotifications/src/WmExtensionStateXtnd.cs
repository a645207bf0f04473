/*
 * Defines per-user settings, holding a list of blocked chat users, and a request message that
 * wraps them, both as protobuf-net contracts. MyExtensionInfo sends the same UserSettings type
 * under its Settings tag.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace MyPhone.Notifications
{

    [global::ProtoBuf.ProtoContract(Name=@"UserSettings")]
    public class UserSettings : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created up front and read-only, so it is never null. protobuf-net fills it through the
        /// getter, adding each received entry, so deserializing into an existing instance appends
        /// to the list rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _ChatBlockedUsers = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, Name=@"ChatBlockedUsers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> ChatBlockedUsers => _ChatBlockedUsers;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        public override string ToString()
        {
            // Joins the entries with commas and no spaces; an empty list gives just the label and
            // its trailing space.
            return "Blocked users: " + string.Join(",", ChatBlockedUsers);
        }
    }

    [global::ProtoBuf.ProtoContract(Name=@"RequestUpdateUserSettings")]
    public class RequestUpdateUserSettings : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(UserSettings))]
        public UserSettings Settings
        {
            get { return _Settings; }
            set { _Settings = value; }
        }
        private UserSettings _Settings;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
