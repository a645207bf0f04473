/*
 * Identifies a recording by its required int Id and carries two optional flags, Delete and
 * Archive, as a protobuf request message.
 */
namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestDeleteRecording")]
  public class RequestDeleteRecording : global::ProtoBuf.IExtensible
  {
    private int? _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    private bool? _Delete = null;
    /// <summary>
    /// Delete and Archive are independent nullable bools: null omits the field while true and false
    /// are both written, and nothing in this class prevents both from being true at once.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Delete", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? Delete
    {
      get { return _Delete; }
      set { _Delete = value; }
    }

    private bool? _Archive = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Archive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? Archive
    {
      get { return _Archive; }
      set { _Archive = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
