/*
 * Carries a list of ConferenceParticipant entries under one required action, and renders them as a
 * readable multi-line listing.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ConferenceParticipants")]
  public class ConferenceParticipants : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ActionType? Action
    {
      get { return _Action; }
      set { _Action = value; }
    }
    private ActionType? _Action;
    /// <summary>
    /// The list has no setter and deserialization appends to it, so reusing one object across reads
    /// accumulates participants.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MyPhone.Notifications.ConferenceParticipant> _Items = new global::System.Collections.Generic.List<MyPhone.Notifications.ConferenceParticipant>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MyPhone.Notifications.ConferenceParticipant> Items
    {
      get { return _Items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Builds a header line, then one line per participant, indented four spaces as Id:[Number]
    /// DisplayName Status, with null values formatted as empty text. For Id 7, Number "201",
    /// DisplayName "Desk" and no status, it emits "    7:[201] Desk " with a trailing space. With
    /// no items, only the header line is returned, and Action is never printed.
    /// </summary>
    public override string ToString()
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();

      sb.AppendLine("Conference Participants:");
      foreach (MyPhone.Notifications.ConferenceParticipant participant in this.Items)
      {
        sb.AppendFormat("    {0}:[{1}] {2} {3}", participant.Id, participant.Number, participant.DisplayName, participant.Status);
        sb.AppendLine();
      }

      return sb.ToString();
    }
  }
}
