/*
 * Pairs a ChatRecipient with an optional IsAnonymousActive flag in a protobuf-net contract. Both
 * fields are optional, and ToString prints them for logging.
 */
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [ProtoContract(Name=@"ChatRecipientEx")]
  public class ChatRecipientEx : global::ProtoBuf.IExtensible
  {
    private ChatRecipient _Recipient;
    private bool? _IsAnonymousActive;

    [ProtoMember(1, IsRequired=false, Name=@"Recipient", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public ChatRecipient Recipient
    {
      get { return this._Recipient; }
      set { this._Recipient = value; }
    }
    
    [ProtoMember(2, IsRequired=false, Name=@"IsAnonymousActive", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public bool? IsAnonymousActive
    {
      get { return this._IsAnonymousActive; }
      set { this._IsAnonymousActive = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }

    /// <summary>
    /// The recipient is formatted through ChatRecipient.ToString during string concatenation, and
    /// an unset flag prints as nothing, for example "ChatRecipientEx: Recipient=101@(Desk),
    /// IsAnonymousActive=".
    /// </summary>
    public override string ToString()
    {
        // Recipient may be null, since the field is optional on the wire.
        return "ChatRecipientEx: Recipient=" + this.Recipient + ", IsAnonymousActive=" + this.IsAnonymousActive;
    }
  }
}
