/*
 * Carries a notification group as a protobuf-net message: an action and an id marked required,
 * plus an optional name and member list. Wire fields it does not map are kept in an extension
 * store, so they survive a read-then-write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name=@"Group")]
    public class Group : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nullable backing fields let an unset value be told apart from zero or the enum's first
        /// value.
        /// </summary>
        private MyPhone.Notifications.ActionType? _Action;
        private int? _Id;
        private string _Name;
        private MyPhone.Notifications.GroupMembers _Members;
        private global::ProtoBuf.IExtension extensionObject;

        public Group() {}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MyPhone.Notifications.ActionType? Action {
            get { return _Action; }
            set { _Action = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? Id {
            get { return _Id; }
            set { _Id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Tag 5 follows tag 3 here; field number 4 has no property, so any data sent under it goes
        /// to the extension store.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MyPhone.Notifications.GroupMembers Members {
            get { return _Members; }
            set { _Members = value; }
        }

        /// <summary>
        /// protobuf-net calls this to keep unknown fields; the store in extensionObject is created
        /// only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
