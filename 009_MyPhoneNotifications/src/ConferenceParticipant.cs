/*
 * Describes one conference participant as a protobuf-net message: a required action and id, plus
 * an optional number, display name and status. Wire fields that match no member are kept in the
 * extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ConferenceParticipant")]
  public class ConferenceParticipant : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    private ActionType? _Action;
    /// <summary>
    /// Id, Number, DisplayName and Status are the values that ConferenceParticipants.ToString
    /// prints for each entry.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int? _Id;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string Number
    {
      get { return _Number; }
      set { _Number = value; }
    }
    private string _Number;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"DisplayName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string DisplayName
    {
      get { return _DisplayName; }
      set { _DisplayName = value; }
    }
    private string _DisplayName;
    /// <summary>
    /// Status is an enum sent as a varint under tag 5. Null means the field was absent, and the
    /// collection's ToString prints that as an empty gap.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public ConferenceParticipantStatus? Status
    {
      get { return _Status; }
      set { _Status = value; }
    }
    private ConferenceParticipantStatus? _Status;

    /// <summary>
    /// Stores fields from the wire that have no matching member here. It is created only when
    /// GetExtensionObject is called with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
