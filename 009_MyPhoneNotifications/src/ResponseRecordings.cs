/*
 * Returns a list of RecordingData as the only field of a protobuf message, each record written as
 * a separate entry under tag 1.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"ResponseRecordings")]
  public class ResponseRecordings : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly with no setter, so deserialization appends into it, and zero records
    /// produce an empty message body.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.RecordingData> _Records = new global::System.Collections.Generic.List<MyPhone.Notifications.RecordingData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.RecordingData> Records
    {
      get { return _Records; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
