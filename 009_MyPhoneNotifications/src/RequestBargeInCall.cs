/*
 * Protobuf-net message asking to barge into a call, with required connection-id and mode fields
 * and an optional device contact. Unrecognized wire fields are kept in an extension object so they
 * survive re-serialization.
 */
using ProtoBuf;

namespace MyPhone.Notifications;

[ProtoContract(Name = @"RequestBargeInCall")]
public class RequestBargeInCall : ProtoBuf.IExtensible {
    private int? _LocalConnectionId;
    /// <summary>
    /// Encoded as a plain varint, so a negative id takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"LocalConnectionId", DataFormat = DataFormat.TwosComplement)]
    public int? LocalConnectionId {
        get { return _LocalConnectionId; }
        set { _LocalConnectionId = value; }
    }

    private BargeInMode? _mode;
    [ProtoMember(2, IsRequired = true, Name = @"mode", DataFormat = DataFormat.TwosComplement)]
    public BargeInMode? mode {
        get { return _mode; }
        set { _mode = value; }
    }

    private string _DeviceContact;
    /// <summary>
    /// With a null default, protobuf-net can leave field 3 out when it is unset.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"DeviceContact", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(string))]
    public string DeviceContact {
        get { return _DeviceContact; }
        set { _DeviceContact = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The extension store is created lazily, only when createIfMissing is true.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
