/*
 * Defines a protobuf-net message that pairs an action code (field 1) with a list of WebRTC call
 * entries (field 2), keeping unrecognised fields for re-serialisation.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using global::System;

namespace MyPhone.Notifications
{
    [global::ProtoBuf.ProtoContract(Name = @"WebRTCCallList")]
    public class WebRTCCallList : global::ProtoBuf.IExtensible
    {
        private MyPhone.Notifications.ActionType? _Action;
        /// <summary>
        /// IsRequired makes the serializer write field 1 even when it holds the enum's default
        /// value, encoded as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MyPhone.Notifications.ActionType? Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// There is no setter, so deserialisation appends into this pre-created list and Items is
        /// never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MyPhone.Notifications.WebRTCCall> _Items = new global::System.Collections.Generic.List<MyPhone.Notifications.WebRTCCall>();
        [global::ProtoBuf.ProtoMember(2, Name = @"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MyPhone.Notifications.WebRTCCall> Items
        {
            get { return _Items; }
        }

        /// <summary>
        /// Stays null until the extension object is requested with createIfMissing true; it keeps
        /// unknown fields so they survive a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
