/*
 * Models one inbound WebRTC rule as a protobuf-net message: a required action and id, then an
 * optional enabled flag, DID and call URL. ToString reports only the three optional values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"WebRtcInboundRule")]
  public class WebRtcInboundRule : global::ProtoBuf.IExtensible
  {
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
    /// <summary>
    /// The nullable bool keeps an absent value distinct from false, but ToString collapses the two.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"IsEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public bool? IsEnabled
    {
      get { return _IsEnabled; }
      set { _IsEnabled = value; }
    }
    private bool? _IsEnabled;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"DID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string DID
    {
      get { return _DID; }
      set { _DID = value; }
    }
    private string _DID;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"CallUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(string))]
    public string CallUrl
    {
      get { return _CallUrl; }
      set { _CallUrl = value; }
    }
    private string _CallUrl;

    /// <summary>
    /// Holds unrecognised fields from incoming data so they are written back out when the rule is
    /// serialized again. It is created on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Substitutes False for a missing IsEnabled and the text &lt;null&gt; for missing strings, so
    /// an empty rule prints "IsEnabled: False, DID: &lt;null&gt;, CallUrl: &lt;null&gt;". Action
    /// and Id are left out, so two rules that differ only by id print the same text.
    /// </summary>
    public override string ToString()
    {
      return string.Format(
        "IsEnabled: {0}, DID: {1}, CallUrl: {2}",
        this.IsEnabled ?? false,
        this.DID ?? "<null>",
        this.CallUrl ?? "<null>");
    }
  }
}
