/*
 * Sends a contact change as a protobuf-net message made of an action, the contact itself and
 * optional raw image bytes.
 */
using System;
using ProtoBuf;

namespace MyPhone.Notifications
{
    [ProtoContract(Name = @"RequestUpdateContact")]
    public class RequestUpdateContact : IExtensible
    {
        private ActionType? _Action;
        [ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        private Contact _NewContact;
        [ProtoMember(2, IsRequired = true, Name = @"NewContact", DataFormat = DataFormat.Default)]
        public Contact NewContact
        {
            get { return _NewContact; }
            set { _NewContact = value; }
        }

        private byte[] _ImageContent;
        /// <summary>
        /// The bytes go out as one length-prefixed field: a 2,000-byte image takes a two-byte
        /// length (D0 0F) after the tag, and null omits tag 3.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"ImageContent", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue((string)null)]
        public byte[] ImageContent
        {
            get { return _ImageContent; }
            set { _ImageContent = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
