/*
 * Carries one chat message as a protobuf-net contract: the sender fields, the ChatRecipient it
 * targets, its text or an attached ChatFile, and conversation identifiers. Id, SenderNumber,
 * Recipient and IsNew are marked required; the rest are optional and stay null when absent.
 * ToString builds a one-line log form from the sender fields, the recipient's own ToString and a
 * subset of the other fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace MyPhone.Notifications
{
  [ProtoContract(Name=@"ChatMessage")]
  public class ChatMessage : global::ProtoBuf.IExtensible
  {
    private int? _Id;
    private string _SenderNumber;
    private string _SenderName;
    private string _SenderBridgeNumber;
    private ChatRecipient _Recipient;
    private string _Message;
    /// <summary>
    /// Unlike the other backing fields this one is not nullable, so an unset Time reads as
    /// DateTime's default value rather than null.
    /// </summary>
    private DateTime _Time;
    private bool? _IsNew;
    private string _Party;
      private string _PartyNew;
      private ChatFile _File;
      private bool? _IsAnonymousActive;
      private int? _IdConversation;

    /// <summary>
    /// Tags 1 to 13 fix the wire layout shared with the peer. A new field needs a new unused tag,
    /// and changing an existing tag makes old data decode into the wrong property.
    /// </summary>
    [ProtoMember(1, IsRequired=true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
    public int? Id
    {
        get { return this._Id; }
        set { this._Id = value; }
    }

    [ProtoMember(2, IsRequired=true, Name=@"SenderNumber", DataFormat = DataFormat.Default)]
    public string SenderNumber
    {
        get { return this._SenderNumber; }
        set { this._SenderNumber = value; }
    }

    [ProtoMember(3, IsRequired=false, Name=@"SenderName", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string SenderName
    {
        get { return this._SenderName; }
        set { this._SenderName = value; }
    }

    [ProtoMember(4, IsRequired = false, Name = "SenderBridgeNumber", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string SenderBridgeNumber
    {
        get { return this._SenderBridgeNumber; }
        set { this._SenderBridgeNumber = value; }
    }

    
    [ProtoMember(5, IsRequired=true, Name=@"Recipient", DataFormat = DataFormat.Default)]
    public ChatRecipient Recipient
    {
      get { return this._Recipient; }
      set { this._Recipient = value; }
    }

    [ProtoMember(6, IsRequired=false, Name=@"Message", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string Message
    {
      get { return this._Message; }
      set { this._Message = value; }
    }

    [ProtoMember(7, IsRequired=false, Name=@"Time", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public DateTime Time
    {
      get { return this._Time; }
      set { this._Time = value; }
    }

    [ProtoMember(8, IsRequired=true, Name=@"IsNew", DataFormat = DataFormat.Default)]
    public bool? IsNew
    {
      get { return this._IsNew; }
      set { this._IsNew = value; }
    }

    [ProtoMember(9, IsRequired = false, Name = "Party", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string Party
    {
        get { return this._Party; }
        set { this._Party = value; }
    }

    [ProtoMember(10, IsRequired = false, Name = @"PartyNew", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string PartyNew
    {
        get { return this._PartyNew; }
        set { this._PartyNew = value; }
    }

    /// <summary>
    /// Nested message holding the attachment details from ChatFile; a null value leaves field 11
    /// off the wire.
    /// </summary>
    [ProtoMember(11, IsRequired = false, Name = @"File", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public ChatFile File {
        get { return this._File; }
        set { this._File = value; }
    }

    [ProtoMember(12, IsRequired = false, Name = @"IsAnonymousActive", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public bool? IsAnonymousActive
    {
        get { return this._IsAnonymousActive; }
        set { this._IsAnonymousActive = value; }
    }

    [ProtoMember(13, IsRequired=false, Name=@"IdConversation", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(null)]
    public int? IdConversation
    {
        get { return this._IdConversation; }
        set { this._IdConversation = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

      /// <summary>
      /// Builds the sender part in three steps: SenderNumber, then "@" and SenderBridgeNumber only
      /// when that is non-empty, then SenderName in parentheses. For example, number "200", bridge
      /// "7" and name "Desk" give "200@7(Desk)"; with no bridge the result is "200(Desk)", and a
      /// null name leaves empty parentheses.
      /// </summary>
      public override string ToString()
      {
        var name = this.SenderNumber;
            if (!string.IsNullOrEmpty(this.SenderBridgeNumber))
            {
                name += "@" + this.SenderBridgeNumber;
            }

            name += "(" + this.SenderName + ")";

            // Recipient.ToString() is called directly, so Recipient must be set before this runs.
            // The Party= label carries PartyNew; Party, Time, IsNew and File are not printed, and
            // null values concatenate as empty text.
            return "ChatMessage: IdConversation=" + this.IdConversation + ", Party=" + this.PartyNew + ", Id=" + this.Id + ", Sender=" + name + ", Recipient=" + this.Recipient.ToString() + ", IsAnonymousActive=" + this.IsAnonymousActive + ", Message=" + this.Message;
      }
  }
}
