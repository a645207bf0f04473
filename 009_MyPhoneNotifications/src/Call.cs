/*
 * Holds one call record as a protobuf-net message: a required action and id, then an optional
 * owner, party, routing target and two timestamps, each under a fixed field number. The properties
 * write straight to their private fields with no checks, so any value that is set is the value
 * that gets serialized. Fields read from the wire that match no member are kept in the extension
 * object, so they are written back out on a round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"Call")]
  public class Call : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field numbers are the wire identity of each member, so renumbering one breaks reading of
    /// data written earlier. TwosComplement encodes the value as a plain varint, so a negative
    /// value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    private ActionType? _Action;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int? _Id;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"Owner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string Owner
    {
      get { return _Owner; }
      set { _Owner = value; }
    }
    private string _Owner;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"TalkingTo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string TalkingTo
    {
      get { return _TalkingTo; }
      set { _TalkingTo = value; }
    }
    private string _TalkingTo;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"RoutingTo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string RoutingTo
    {
      get { return _RoutingTo; }
      set { _RoutingTo = value; }
    }
    private string _RoutingTo;
    /// <summary>
    /// Unlike the other members, the two timestamps are non-nullable, so an unset timestamp reads
    /// as DateTime.MinValue rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"StartedAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public DateTime StartedAt
    {
      get { return _StartedAt; }
      set { _StartedAt = value; }
    }
    private DateTime _StartedAt;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"AnsweredAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public DateTime AnsweredAt
    {
      get { return _AnsweredAt; }
      set { _AnsweredAt = value; }
    }
    private DateTime _AnsweredAt;

    /// <summary>
    /// Created on demand by Extensible.GetExtensionObject when createIfMissing is true; while it is
    /// null, no unknown fields have been stored.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
