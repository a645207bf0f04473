/*
 * Identifies a chat recipient by extension number, with an optional name, bridge number and email,
 * as a protobuf-net contract; ChatMessage and ChatRecipientEx embed it. Only ExtNumber is marked
 * required.
 */
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [ProtoContract(Name=@"ChatRecipient")]
  public class ChatRecipient : global::ProtoBuf.IExtensible
  {
    private string _ExtNumber;
    private string _Name;
    private string _BridgeNumber;
    private string _Email;

    [ProtoMember(1, IsRequired=true, Name=@"ExtNumber", DataFormat = DataFormat.Default)]
    public string ExtNumber
    {
      get { return _ExtNumber; }
      set { _ExtNumber = value; }
    }

    [ProtoMember(2, IsRequired=false, Name=@"Name", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }


    [ProtoMember(3, IsRequired=false, Name=@"BridgeNumber", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string BridgeNumber
    {
        get { return this._BridgeNumber; }
        set { this._BridgeNumber = value; }
    }

    [ProtoMember(4, IsRequired = false, Name = @"Email", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public string Email
    {
        get { return this._Email; }
        set { this._Email = value; }
    }


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Always inserts "@", even when BridgeNumber is null, unlike the sender text in ChatMessage:
    /// ExtNumber "101" with no bridge and Name "Desk" gives "101@(Desk)". Email is not printed.
    /// </summary>
    public override string ToString()
    {
      return this.ExtNumber + "@" + this.BridgeNumber + "(" + this.Name + ")";
    }
  }
}
