/*
 * Requests a batch of messages from one conversation, bounded by Count and an optional
 * StartFromId. It is a protobuf-net message whose three members are all optional.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestGetQMLastMessages")]
  public partial class RequestGetQMLastMessages : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private int? _IdConversation;
    private int? _Count;
    private int? _StartFromId;

    #endregion

    #region Public properties

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"IdConversation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? IdConversation
    {
      get { return _IdConversation; }
      set { _IdConversation = value; }
    }

    /// <summary>
    /// Count has no range check here. Zero or a negative value is sent as is, and a negative one
    /// costs ten bytes under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? Count
    {
      get { return _Count; }
      set { _Count = value; }
    }

    /// <summary>
    /// Null leaves tag 3 out, so a receiver can tell "no starting id" apart from a starting id of
    /// zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"StartFromId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? StartFromId
    {
      get { return _StartFromId; }
      set { _StartFromId = value; }
    }
    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
