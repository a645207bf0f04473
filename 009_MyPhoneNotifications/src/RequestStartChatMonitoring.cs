/*
 * Starts chat monitoring, as a protobuf-net message with one optional queue number. When
 * QueueNumber is null, tag 1 is omitted and the receiver sees no queue named.
 */
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestStartChatMonitoring")]
  public partial class RequestStartChatMonitoring : global::ProtoBuf.IExtensible
  {
    #region Private fields

    /// <summary>
    /// Has no initializer, so it starts null. The string is sent as given, with no check that it
    /// holds a number.
    /// </summary>
    private string _QueueNumber;

    #endregion

    #region Public properties

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"QueueNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string QueueNumber
    {
      get { return _QueueNumber; }
      set { _QueueNumber = value; }
    }
    #endregion

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
