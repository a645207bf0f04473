/*
 * Describes one chat conversation as a protobuf-net contract: a party string, the conversation
 * number and flags, its names, queue data, who took it, a message count and the recipient list.
 * Every scalar is nullable or a reference with a null default, so an unset field is left off the
 * wire. The recipient list is a repeated field that decoding fills by appending. ToString flattens
 * all of it into multi-line text, one line for the scalars and one per recipient; the transfer
 * notification and the conversation info response nest this type inside them.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using ProtoBuf.ServiceModel;
using ProtoBuf;

#pragma warning disable 1591
namespace MyPhone.Notifications
{
    [ProtoContract(Name=@"ChatPartyInfo")]
    public class ChatPartyInfo : ProtoBuf.IExtensible
    {
      #region Methods
      private string _Party;
      private bool? _IsExternal;
      private int? _IdConversation;
      private bool? _IsArchived;
      private string _PrivateName;
      private string _QueueNo;
      private string _QueueName;
      private string _PublicName;
      private ChatRecipient _TakenBy;
      private int? _NumberOfMessages;
      /// <summary>
      /// Keeps any fields with unknown tags through IExtensible, so they are written back out when
      /// the object is reserialized.
      /// </summary>
      private IExtension extensionObject;

      [ProtoMember(1, IsRequired=false, Name=@"Party", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string Party
      {
        get { return _Party; }
        set { _Party = value; }
      }

      /// <summary>
      /// Readonly and exposed get-only, so it is never null: protobuf-net adds decoded entries into
      /// this same instance, and callers add rather than replace; an absent field just leaves it
      /// empty.
      /// </summary>
      private readonly List<ChatRecipientEx> _Recipients = new List<ChatRecipientEx>();
      [ProtoMember(2, Name=@"Recipients", DataFormat = DataFormat.Default)]
      public List<ChatRecipientEx> Recipients
      {
        get { return _Recipients; }
      }

      [ProtoMember(3, IsRequired=false, Name=@"IsExternal", DataFormat=DataFormat.Default)]
      [DefaultValue(null)]
      public bool? IsExternal
      {
        get { return _IsExternal; }
        set { _IsExternal = value; }
      }

      /// <summary>
      /// TwosComplement writes the value as a plain varint, so a negative number costs ten bytes;
      /// the tag number, not member order, fixes its place on the wire.
      /// </summary>
      [ProtoMember(4, IsRequired=false, Name=@"IdConversation", DataFormat=DataFormat.TwosComplement)]
      [DefaultValue(null)]
      public int? IdConversation
      {
        get { return _IdConversation; }
        set { _IdConversation = value; }
      }

      [ProtoMember(5, IsRequired=false, Name=@"IsArchived", DataFormat=DataFormat.Default)]
      [DefaultValue(null)]
      public bool? IsArchived
      {
        get { return _IsArchived; }
        set { _IsArchived = value; }
      }

      [ProtoMember(6, IsRequired=false, Name=@"PrivateName", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string PrivateName
      {
        get { return _PrivateName; }
        set { _PrivateName = value; }
      }

      [ProtoMember(7, IsRequired=false, Name=@"QueueNo", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string QueueNo
      {
        get { return _QueueNo; }
        set { _QueueNo = value; }
      }

      [ProtoMember(8, IsRequired=false, Name=@"QueueName", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string QueueName
      {
        get { return _QueueName; }
        set { _QueueName = value; }
      }

      [ProtoMember(9, IsRequired=false, Name=@"PublicName", DataFormat=DataFormat.Default)]
      [DefaultValue(default(string))]
      public string PublicName
      {
        get { return _PublicName; }
        set { _PublicName = value; }
      }

      [ProtoMember(10, IsRequired=false, Name=@"TakenBy", DataFormat=DataFormat.Default)]
      [DefaultValue(default(ChatRecipient))]
      public ChatRecipient TakenBy
      {
        get { return _TakenBy; }
        set { _TakenBy = value; }
      }

      [ProtoMember(11, IsRequired=false, Name=@"NumberOfMessages", DataFormat=DataFormat.TwosComplement)]
      [DefaultValue(null)]
      public int? NumberOfMessages
      {
        get { return _NumberOfMessages; }
        set { _NumberOfMessages = value; }
      }

      #endregion
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      /// <summary>
      /// Null nullables and null strings print as empty in the interpolated header, so an unset
      /// IsExternal gives "IsExternal=,". The "Recipients:" line is written even when the list is
      /// empty, followed by one line per recipient from that type's own ToString.
      /// </summary>
      public override string ToString()
      {
        var rv = new StringBuilder();
        rv.AppendLine($"ChatPartyInfo: IdConversation={IdConversation}, IsExternal={IsExternal}, IsArchived={IsArchived}, Party={Party}, TakenBy={TakenBy}, PrivateName={PrivateName}, QueueNo={QueueNo}, QueueName={QueueName}, NumberOfMessages={NumberOfMessages}");
        rv.AppendLine("Recipients:");
        foreach(var r in Recipients)
          rv.AppendLine(r.ToString());
        return rv.ToString();
      }
    }
}
