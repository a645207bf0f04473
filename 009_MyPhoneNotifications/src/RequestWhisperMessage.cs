/*
 * Sends a whisper into one conversation, as a protobuf-net message with a required conversation id
 * and an optional text and file name.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestWhisperMessage")]
  public partial class RequestWhisperMessage : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private int? _IdConversation;
    private string _Message;
    private string _FileName;

    #endregion

    #region Public properties

    /// <summary>
    /// Only IdConversation is marked IsRequired. Its nullable type still lets an instance built in
    /// code hold null, so it should be set before sending.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IdConversation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? IdConversation
    {
      get { return _IdConversation; }
      set { _IdConversation = value; }
    }

    /// <summary>
    /// Message and FileName are both optional and independent. Nothing here requires either, so a
    /// request may carry text, a file name, both or neither.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Message
    {
      get { return _Message; }
      set { _Message = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"FileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string FileName
    {
      get { return _FileName; }
      set { _FileName = value; }
    }

    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
