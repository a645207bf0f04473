/*
 * Carries a conference notification as a protobuf-net message. It has one required action value on
 * tag 1 and a repeated list of ConferenceState messages on tag 2. Fields with tags this class does
 * not know go to the extension object, so they survive a read-then-write round trip.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"Conferences")]
    public class Conferences : global::ProtoBuf.IExtensible
    {
        public Conferences() {}
        
        private ActionType? _Action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so it is never null, and protobuf-net adds
        /// decoded items to it rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ConferenceState> _Items = new global::System.Collections.Generic.List<ConferenceState>();
        [global::ProtoBuf.ProtoMember(2, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ConferenceState> Items
        {
            get { return _Items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
