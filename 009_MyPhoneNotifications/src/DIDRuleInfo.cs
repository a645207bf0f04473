/*
 * Describes one rule tied to a DID as a protobuf-net message. It holds a required action and id,
 * an optional active-hours type, the DID's name and number, and three optional flags. Every field
 * is nullable, so an unset flag is sent as nothing rather than as false, and a receiver can tell
 * the two apart. DIDRuleInfos wraps a list of these under one shared action.
 */
using ProtoBuf;
using System;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"DIDRuleInfo")]
  public partial class DIDRuleInfo : global::ProtoBuf.IExtensible
  {
    #region Private fields

    private ActionType? _Action;
    private int? _Id;
    private HoursType? _ActiveHoursType;
    private string _DIDName = null;
    private string _DIDNumber = null;
    private bool? _CalledAtSpecifiedTime = null;
    private bool? _CalledOutOfSpecifiedTime = null;
    private bool? _CalledOnHolidays = null;

    #endregion

    #region Public properties

    /// <summary>
    /// Only Action and Id are marked IsRequired. Their C# types are still nullable, so an instance
    /// built in code can hold null there, and a consumer should check HasValue before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    /// <summary>
    /// HoursType is encoded as its integer value, and null leaves tag 3 out of the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ActiveHoursType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HoursType? ActiveHoursType
    {
      get { return _ActiveHoursType; }
      set { _ActiveHoursType = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"DIDName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string DIDName
    {
      get { return _DIDName; }
      set { _DIDName = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"DIDNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string DIDNumber
    {
      get { return _DIDNumber; }
      set { _DIDNumber = value; }
    }

    /// <summary>
    /// The three flags at tags 6 to 8 are independent bools. Nothing here keeps them consistent, so
    /// a rule can carry any mix of true, false and unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"CalledAtSpecifiedTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? CalledAtSpecifiedTime
    {
      get { return _CalledAtSpecifiedTime; }
      set { _CalledAtSpecifiedTime = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"CalledOutOfSpecifiedTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? CalledOutOfSpecifiedTime
    {
      get { return _CalledOutOfSpecifiedTime; }
      set { _CalledOutOfSpecifiedTime = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"CalledOnHolidays", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? CalledOnHolidays
    {
      get { return _CalledOnHolidays; }
      set { _CalledOnHolidays = value; }
    }
    #endregion

    /// <summary>
    /// Keeps unknown wire fields for round-tripping and is created only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
