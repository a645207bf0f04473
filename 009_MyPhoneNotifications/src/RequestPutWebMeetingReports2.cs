/*
 * Sends one web-meeting report as a protobuf-net message. It holds two required string ids, then
 * optional text about the meeting and its organizer, several counters, a recording flag, a start
 * time and a row id. Each optional member except MeetingBegin is nullable and starts null, so
 * unset values are left off the wire and read back as null. MeetingBegin is a plain DateTime, so
 * it always holds a value, which is DateTime.MinValue if it was never set.
 */
using ProtoBuf;
using System;

namespace MyPhone.Notifications
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestPutWebMeetingReports2")]
  public partial class RequestPutWebMeetingReports2 : global::ProtoBuf.IExtensible
  {
    #region Private fields

    /// <summary>
    /// MeetingId and SessionId are the two members marked IsRequired. As strings with no
    /// initializer they start null, so a report built in code carries them only if both are
    /// assigned.
    /// </summary>
    private string _MeetingId;
    private string _SessionId;
    /// <summary>
    /// Report is free text under tag 3, and this class puts no length or format limit on it.
    /// </summary>
    private string _Report = null;
    private string _MeetingTitle = null;
    private string _OrganizerExtension = null;
    private string _OrganizerName = null;
    private string _OrganizerEmail = null;
    /// <summary>
    /// The counters from Duration through OpenLinks are nullable ints encoded as plain varints.
    /// Null omits the tag while zero is written, so a receiver can tell "no data" from a real zero.
    /// This class fixes no unit for Duration.
    /// </summary>
    private int? _Duration = null;
    /// <summary>
    /// BandwidthUp and BandwidthDown use the same encoding. No unit is fixed here, so both sides
    /// must agree on one.
    /// </summary>
    private int? _BandwidthUp = null;
    private int? _BandwidthDown = null;
    /// <summary>
    /// Participants and MaxParticipants are independent values; nothing here keeps Participants at
    /// or below MaxParticipants.
    /// </summary>
    private int? _Participants = null;
    private int? _MaxParticipants = null;
    private int? _Invites = null;
    private int? _OpenLinks = null;
    /// <summary>
    /// Three-state flag: null omits tag 15, which is distinct from false.
    /// </summary>
    private bool? _Recorded = null;
    private string _Mcu = null;
    /// <summary>
    /// Non-nullable, so it starts as DateTime.MinValue rather than null, unlike every other
    /// optional field in this class.
    /// </summary>
    private DateTime _MeetingBegin;
    private int? _MeetingRowId = null;

    #endregion

    #region Public properties

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MeetingId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MeetingId
    {
      get { return _MeetingId; }
      set { _MeetingId = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SessionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SessionId
    {
      get { return _SessionId; }
      set { _SessionId = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Report
    {
      get { return _Report; }
      set { _Report = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"MeetingTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string MeetingTitle
    {
      get { return _MeetingTitle; }
      set { _MeetingTitle = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"OrganizerExtension", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string OrganizerExtension
    {
      get { return _OrganizerExtension; }
      set { _OrganizerExtension = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"OrganizerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string OrganizerName
    {
      get { return _OrganizerName; }
      set { _OrganizerName = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"OrganizerEmail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string OrganizerEmail
    {
      get { return _OrganizerEmail; }
      set { _OrganizerEmail = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? Duration
    {
      get { return _Duration; }
      set { _Duration = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"BandwidthUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? BandwidthUp
    {
      get { return _BandwidthUp; }
      set { _BandwidthUp = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"BandwidthDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? BandwidthDown
    {
      get { return _BandwidthDown; }
      set { _BandwidthDown = value; }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Participants", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? Participants
    {
      get { return _Participants; }
      set { _Participants = value; }
    }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"MaxParticipants", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? MaxParticipants
    {
      get { return _MaxParticipants; }
      set { _MaxParticipants = value; }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Invites", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? Invites
    {
      get { return _Invites; }
      set { _Invites = value; }
    }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"OpenLinks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? OpenLinks
    {
      get { return _OpenLinks; }
      set { _OpenLinks = value; }
    }

    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Recorded", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public bool? Recorded
    {
      get { return _Recorded; }
      set { _Recorded = value; }
    }

    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"Mcu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public string Mcu
    {
      get { return _Mcu; }
      set { _Mcu = value; }
    }

    /// <summary>
    /// Tag 17 carries the meeting start time. Its type is plain DateTime, so reading it never
    /// yields null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"MeetingBegin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DateTime MeetingBegin
    {
      get { return _MeetingBegin; }
      set { _MeetingBegin = value; }
    }

    /// <summary>
    /// Optional integer under tag 18. Null leaves it off and reads back as null, which is distinct
    /// from zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"MeetingRowId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(null)]
    public int? MeetingRowId
    {
      get { return _MeetingRowId; }
      set { _MeetingRowId = value; }
    }
    #endregion

    /// <summary>
    /// Holds unknown wire fields so they are written back on re-serialization, and is created only
    /// when requested.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
