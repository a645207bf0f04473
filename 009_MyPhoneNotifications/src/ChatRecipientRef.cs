/*
 * Describes one recipient's state for a chat message as a protobuf-net contract: a recipient id
 * plus an optional delivery status and read and sender flags. The members are nullable, so null
 * means not sent, which is distinct from false or zero.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ChatRecipientRef")]
  public partial class ChatRecipientRef : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private int? _IdRecipient;
    private ChatDeliveryStatus? _Delivery;
    private bool? _IsRead;
    private bool? _IsSender;

    #endregion

    #region Public properties

    /// <summary>
    /// Marked required and encoded with TwosComplement as a plain varint, so a negative id takes
    /// ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IdRecipient", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? IdRecipient
    {
      get { return _IdRecipient; }
      set { _IdRecipient = value; }
    }

    /// <summary>
    /// The enum is sent as its underlying integer under tag 2, so renumbering ChatDeliveryStatus
    /// values would change what peers decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Delivery", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatDeliveryStatus? Delivery
    {
      get { return _Delivery; }
      set { _Delivery = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsRead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsRead
    {
      get { return _IsRead; }
      set { _IsRead = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"IsSender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? IsSender
    {
      get { return _IsSender; }
      set { _IsSender = value; }
    }
    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
