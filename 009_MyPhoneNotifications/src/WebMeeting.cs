/*
 * Defines protobuf-net message contracts for scheduling, listing and opening web meetings. Each
 * class is a property bag whose ProtoMember tag numbers fix the wire layout, whatever order the
 * members are declared in. WebMeetingState is the central record: RequestUpsertScheduledConference
 * nests one as field 16, WebMeetings carries a repeated list of them, and each state embeds an
 * organizer WebMeetingParticipant and a WebMeetingParticipants list. Every class implements
 * IExtensible, so fields with tags no property claims are kept in a per-object extension store and
 * written back when the object is serialized again. Only WebMeetingState adds behaviour: a
 * ToString that renders the meeting and its participants as multi-line text.
 */
namespace MyPhone.Notifications
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Every member is optional and nullable, so a null property is omitted from the wire and a
    /// receiver can tell "not sent" apart from false, 0 or an empty string. Tags run 1 through 16
    /// without a gap. Changing a tag number breaks compatibility with data already encoded, even if
    /// the property name stays the same.
    /// </summary>
    [ProtoContract(Name="RequestUpsertScheduledConference")]
    public class RequestUpsertScheduledConference : IExtensible
    {
        private int? _Id;
        private string _StartAtUTC;
        private string _EndAtUTC;
        private string _Name;
        private string _Description;
        private string _Moderators;
        private bool? _DisableUserInteractions;
        private string _ConferencePIN;
        private string _ExternalNumberOfConference;
        private string _Emails;
        private string _EmailBody;
        private bool? _DeleteSchedule;
        private string _InternalParticipants;
        private string _CallToExternalNumbers;
        /// <summary>
        /// CalendarType and the nested state are the only members typed by other contracts in this
        /// namespace. The nested state stays null until it is assigned; this class never creates
        /// it.
        /// </summary>
        private CalendarServiceType? _CalendarType;
        private WebMeetingState _webMeetingScheduleState;
        /// <summary>
        /// Lazily allocated store for unrecognised fields. It stays null until protobuf-net asks
        /// for it with createIfMissing set to true, which happens when a field arrives whose tag no
        /// property claims.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes the int as a plain varint. An Id of 7 takes one byte, but a
        /// negative Id is sign-extended to ten bytes, unlike ZigZag encoding.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="Id", DataFormat=DataFormat.TwosComplement), DefaultValue((string) null)]
        public int? Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }
        /// <summary>
        /// This is declared before members with lower tags. protobuf-net orders fields by tag, so
        /// field 15 is written after field 14 wherever it sits in the class.
        /// </summary>
        [ProtoMember(15, IsRequired=false, Name="CalendarType", DataFormat=DataFormat.TwosComplement), DefaultValue((string) null)]
        public CalendarServiceType? CalendarType
        {
            get
            {
                return this._CalendarType;
            }
            set
            {
                this._CalendarType = value;
            }
        }
        /// <summary>
        /// This is a single string, not a repeated field. If it carries several numbers, their
        /// separator is a convention this class neither applies nor checks.
        /// </summary>
        [ProtoMember(14, IsRequired=false, Name="CallToExternalNumbers", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string CallToExternalNumbers
        {
            get
            {
                return this._CallToExternalNumbers;
            }
            set
            {
                this._CallToExternalNumbers = value;
            }
        }
        /// <summary>
        /// Held as a string, so leading zeros survive. An integer field would drop them.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="ConferencePIN", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string ConferencePIN
        {
            get
            {
                return this._ConferencePIN;
            }
            set
            {
                this._ConferencePIN = value;
            }
        }
        [ProtoMember(5, IsRequired=false, Name="Description", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }
        /// <summary>
        /// The same setting is tag 7 here but tag 19 in WebMeetingState. Likewise Name is 4 here
        /// and 5 there, EmailBody 11 and 25, and CalendarType 15 and 27. Copying between the two
        /// messages must therefore go property by property, never by reusing encoded bytes.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="DisableUserInteractions", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public bool? DisableUserInteractions
        {
            get
            {
                return this._DisableUserInteractions;
            }
            set
            {
                this._DisableUserInteractions = value;
            }
        }
        /// <summary>
        /// This flag has three states. Null omits the field, while false and true are each written
        /// as a one-byte varint, so an explicit false differs on the wire from no value at all.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="DeleteSchedule", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public bool? DeleteSchedule
        {
            get
            {
                return this._DeleteSchedule;
            }
            set
            {
                this._DeleteSchedule = value;
            }
        }
        [ProtoMember(11, IsRequired=false, Name="EmailBody", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string EmailBody
        {
            get
            {
                return this._EmailBody;
            }
            set
            {
                this._EmailBody = value;
            }
        }
        /// <summary>
        /// Emails, like Moderators and InternalParticipants, is one string rather than a list. Any
        /// splitting into separate addresses is left to whoever reads it.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="Emails", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string Emails
        {
            get
            {
                return this._Emails;
            }
            set
            {
                this._Emails = value;
            }
        }
        /// <summary>
        /// Kept as raw text. Nothing here parses it, compares it with StartAtUTC or enforces a time
        /// format, so a malformed value passes through serialization unchanged.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="EndAtUTC", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string EndAtUTC
        {
            get
            {
                return this._EndAtUTC;
            }
            set
            {
                this._EndAtUTC = value;
            }
        }
        [ProtoMember(9, IsRequired=false, Name="ExternalNumberOfConference", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string ExternalNumberOfConference
        {
            get
            {
                return this._ExternalNumberOfConference;
            }
            set
            {
                this._ExternalNumberOfConference = value;
            }
        }
        [ProtoMember(13, IsRequired=false, Name="InternalParticipants", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string InternalParticipants
        {
            get
            {
                return this._InternalParticipants;
            }
            set
            {
                this._InternalParticipants = value;
            }
        }
        [ProtoMember(4, IsRequired=false, Name="Name", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }
        [ProtoMember(6, IsRequired=false, Name="Moderators", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string Moderators
        {
            get
            {
                return this._Moderators;
            }
            set
            {
                this._Moderators = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="StartAtUTC", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string StartAtUTC
        {
            get
            {
                return this._StartAtUTC;
            }
            set
            {
                this._StartAtUTC = value;
            }
        }

        /// <summary>
        /// 0x10 is field 16, the highest tag in this message. It nests a whole WebMeetingState as a
        /// length-delimited sub-message, and a null reference leaves the field out.
        /// </summary>
        [ProtoMember(0x10, IsRequired=false, Name="webMeetingScheduleState", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public WebMeetingState webMeetingScheduleState
        {
            get
            {
                return this._webMeetingScheduleState;
            }
            set
            {
                this._webMeetingScheduleState = value;
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, reachable only through an IExtensible
        /// reference. Extensible.GetExtensionObject returns the existing store. When none exists
        /// and createIfMissing is true, it creates one and assigns it back through the ref;
        /// otherwise it can return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Describes one meeting participant. WebMeetingState uses it as the organizer and as each
    /// element of WebMeetingParticipants. Only Action is required. Key, Name, Email and
    /// ExtensionNumber are all optional, so an entry may identify a person by any subset of them.
    /// </summary>
    [ProtoContract(Name="WebMeetingParticipant")]
    public class WebMeetingParticipant : IExtensible
    {
        private ActionType? _Action;
        private string _Key;
        private string _Name;
        private string _Email;
        private bool? _Moderator;
        private string _ExtensionNumber;
        private string _NotificationStatus;
        private IExtension extensionObject;

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when its value equals the enum's
        /// default, rather than skipping it. The property is still nullable, and nothing in the
        /// class forces it to be assigned.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="Action", DataFormat=DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get
            {
                return this._Action;
            }
            set
            {
                this._Action = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(2, IsRequired=false, Name="Key", DataFormat=DataFormat.Default)]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(3, IsRequired=false, Name="Name", DataFormat=DataFormat.Default)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(4, IsRequired=false, Name="Email", DataFormat=DataFormat.Default)]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                this._Email = value;
            }
        }

        /// <summary>
        /// Null leaves the participant's moderator status unstated, which is distinct from an
        /// explicit false.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "Moderator", DataFormat = DataFormat.Default), DefaultValue((string) null)]
        public bool? Moderator
        {
            get
            {
                return this._Moderator;
            }
            set
            {
                this._Moderator = value;
            }
        }
        [DefaultValue((string) null), ProtoMember(6, IsRequired=false, Name="ExtensionNumber", DataFormat=DataFormat.Default)]
        public string ExtensionNumber
        {
            get
            {
                return this._ExtensionNumber;
            }
            set
            {
                this._ExtensionNumber = value;
            }
        }

        /// <summary>
        /// This is a free string; no enum constrains its values here, and ToString does not print
        /// it.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(7, IsRequired=false, Name="NotificationStatus", DataFormat=DataFormat.Default)]
        public string NotificationStatus
        {
            get
            {
                return this._NotificationStatus;
            }
            set
            {
                this._NotificationStatus = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
	
    /// <summary>
    /// Wraps a batch of WebMeetingState records under one required Action. Each item also carries
    /// its own required Action. The outer value and the per-item values are separate fields, and
    /// this class does not reconcile them.
    /// </summary>
    [ProtoContract(Name="WebMeetings")]
    public class WebMeetings : IExtensible
    {
        private ActionType? _Action;
        /// <summary>
        /// Readonly and created with the object, so the list is never null. An empty batch writes
        /// no field 2 at all and reads back as an empty list, not null.
        /// </summary>
        private readonly System.Collections.Generic.List<WebMeetingState> _Items = new System.Collections.Generic.List<WebMeetingState>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="Action", DataFormat=DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get
            {
                return this._Action;
            }
            set
            {
                this._Action = value;
            }
        }

        /// <summary>
        /// There is no setter. protobuf-net fills the list through the getter, adding one element
        /// per field-2 entry in wire order. Callers add to or clear the list instead of assigning a
        /// new one. Merging data into an existing instance appends to the items it already holds.
        /// </summary>
        [ProtoMember(2, Name="Items", DataFormat=DataFormat.Default)]
        public System.Collections.Generic.List<WebMeetingState> Items
        {
            get
            {
                return this._Items;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same shape as WebMeetings, but its items are WebMeetingParticipant entries. WebMeetingState
    /// stores one of these as field 13, and its ToString walks the Items.
    /// </summary>
    [ProtoContract(Name="WebMeetingParticipants")]
    public class WebMeetingParticipants : IExtensible
    {
        private ActionType? _Action;
        private readonly System.Collections.Generic.List<WebMeetingParticipant> _Items = new System.Collections.Generic.List<WebMeetingParticipant>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="Action", DataFormat=DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get
            {
                return this._Action;
            }
            set
            {
                this._Action = value;
            }
        }

		/// <summary>
		/// Each participant is written as its own length-delimited field-2 entry, and element order
		/// on the wire matches list order.
		/// </summary>
		[ProtoMember(2, Name="Items", DataFormat=DataFormat.Default)]
        public System.Collections.Generic.List<WebMeetingParticipant> Items
        {
            get
            {
                return this._Items;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A message with no members. An instance with no extension data encodes to zero bytes, and any
    /// fields it receives are held only in the extension store, so the type itself is the entire
    /// request.
    /// </summary>
    [ProtoContract(Name="RequestGetWebMeetings")]
    public class RequestGetWebMeetings : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The central meeting record, with 26 mapped fields tagged 1 through 27; no member uses tag
    /// 15. Action is the only required member. Everything else, including the nested Organizer and
    /// Participants messages, may be null and is then omitted.
    /// </summary>
    [ProtoContract(Name="WebMeetingState")]
    public class WebMeetingState : IExtensible
    {
        private ActionType? _Action;
        private int? _Id;
        private string _StartAtUTC;
        private int? _Duration;
        private string _Name;
        private string _Description;
        private WebMeetingParticipant _Organizer;
        private bool? _HideParticipants;
        private bool? _ForceModerator;
        private bool? _CanChangeMedia;
        private bool? _NeedOrganizer;
        private string _PreferredMCU;
        private WebMeetingParticipants _Participants;
        private WebMeetingRole? _UserRole;
        private MeetingType? _Type;
        private string _Pin;
        private string _NumberToCall;
        private bool? _DisableUserInteractions;
        private int? _BitrateData;
        private int? _BitrateVideo;
        private string _VideoFormat;
        private string _ParticipantsProperties;
        private bool? _IsPrivateRoom;
        private string _EmailBody;
        private WebMeetingProfile? _MeetingProfile;
        private CalendarServiceType? _CalendarType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="Action", DataFormat=DataFormat.TwosComplement)]
        public ActionType? Action
        {
            get
            {
                return this._Action;
            }
            set
            {
                this._Action = value;
            }
        }

        /// <summary>
        /// Type is declared out of tag order. It is still written as field 16, after UserRole at
        /// 14, because protobuf-net orders fields by tag.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(16, IsRequired=false, Name="Type", DataFormat=DataFormat.TwosComplement)]
        public MeetingType? Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }

        [ProtoMember(27, IsRequired=false, Name="CalendarType", DataFormat=DataFormat.TwosComplement), DefaultValue((string) null)]
        public CalendarServiceType? CalendarType
        {
            get
            {
                return this._CalendarType;
            }
            set
            {
                this._CalendarType = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(25, IsRequired=false, Name="EmailBody", DataFormat=DataFormat.Default)]
        public string EmailBody
        {
            get
            {
                return this._EmailBody;
            }
            set
            {
                this._EmailBody = value;
            }
        }
        /// <summary>
        /// Encoded as a two's-complement varint. An Id of 300 takes two bytes and a negative Id
        /// takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "Id", DataFormat = DataFormat.TwosComplement), DefaultValue((string) null)]
        public int? Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        [ProtoMember(24, IsRequired=false, Name="IsPrivateRoom", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public bool? IsPrivateRoom
        {
            get
            {
                return this._IsPrivateRoom;
            }
            set
            {
                this._IsPrivateRoom = value;
            }
        }
        [ProtoMember(12, IsRequired = false, Name = "PreferredMCU", DataFormat = DataFormat.Default), DefaultValue((string) null)]
        public string PreferredMCU
        {
            get
            {
                return this._PreferredMCU;
            }
            set
            {
                this._PreferredMCU = value;
            }
        }

        /// <summary>
        /// One opaque string, not parsed here. It is independent of the Participants list in field
        /// 13, so nothing keeps the two consistent.
        /// </summary>
        [ProtoMember(23, IsRequired=false, Name="ParticipantsProperties", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string ParticipantsProperties
        {
            get
            {
                return this._ParticipantsProperties;
            }
            set
            {
                this._ParticipantsProperties = value;
            }
        }

        [ProtoMember(17, IsRequired=false, Name="Pin", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string Pin
        {
            get
            {
                return this._Pin;
            }
            set
            {
                this._Pin = value;
            }
        }
        [ProtoMember(18, IsRequired = false, Name = "NumberToCall", DataFormat = DataFormat.Default), DefaultValue((string) null)]
        public string NumberToCall
        {
            get
            {
                return this._NumberToCall;
            }
            set
            {
                this._NumberToCall = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(3, IsRequired=false, Name="StartAtUTC", DataFormat=DataFormat.Default)]
        public string StartAtUTC
        {
            get
            {
                return this._StartAtUTC;
            }
            set
            {
                this._StartAtUTC = value;
            }
        }

        /// <summary>
        /// No range check is applied. Zero or a negative value is serialized as given, a negative
        /// one taking ten bytes, and this class does not fix the unit.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="Duration", DataFormat=DataFormat.TwosComplement), DefaultValue((string) null)]
        public int? Duration
        {
            get
            {
                return this._Duration;
            }
            set
            {
                this._Duration = value;
            }
        }
        [DefaultValue((string) null), ProtoMember(5, IsRequired=false, Name="Name", DataFormat=DataFormat.Default)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }
        [DefaultValue((string) null), ProtoMember(6, IsRequired=false, Name="Description", DataFormat=DataFormat.Default)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }

        /// <summary>
        /// When assigned, this is written as a sub-message even if its list is empty. A null value
        /// omits field 13 entirely, and ToString prints the participant section only when it is
        /// non-null.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="Participants", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public WebMeetingParticipants Participants
        {
            get
            {
                return this._Participants;
            }
            set
            {
                this._Participants = value;
            }
        }

        /// <summary>
        /// The organizer is a separate single entry, not part of the Participants list. A person
        /// listed in both places is encoded twice.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="Organizer", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public WebMeetingParticipant Organizer
        {
            get
            {
                return this._Organizer;
            }
            set
            {
                this._Organizer = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(8, IsRequired=false, Name="HideParticipants", DataFormat=DataFormat.Default)]
        public bool? HideParticipants
        {
            get
            {
                return this._HideParticipants;
            }
            set
            {
                this._HideParticipants = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="ForceModerator", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public bool? ForceModerator
        {
            get
            {
                return this._ForceModerator;
            }
            set
            {
                this._ForceModerator = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="CanChangeMedia", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public bool? CanChangeMedia
        {
            get
            {
                return this._CanChangeMedia;
            }
            set
            {
                this._CanChangeMedia = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="NeedOrganizer", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public bool? NeedOrganizer
        {
            get
            {
                return this._NeedOrganizer;
            }
            set
            {
                this._NeedOrganizer = value;
            }
        }

        [ProtoMember(14, IsRequired=false, Name="UserRole", DataFormat=DataFormat.TwosComplement), DefaultValue((string) null)]
        public WebMeetingRole? UserRole
        {
            get
            {
                return this._UserRole;
            }
            set
            {
                this._UserRole = value;
            }
        }

        [ProtoMember(19, IsRequired=false, Name="DisableUserInteractions", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public bool? DisableUserInteractions
        {
            get
            {
                return this._DisableUserInteractions;
            }
            set
            {
                this._DisableUserInteractions = value;
            }
        }

        /// <summary>
        /// BitrateData and BitrateVideo are plain ints. No unit or bounds are enforced here, so
        /// values pass through unchanged.
        /// </summary>
        [ProtoMember(20, IsRequired=false, Name="BitrateData", DataFormat=DataFormat.TwosComplement), DefaultValue((string) null)]
        public int? BitrateData
        {
            get
            {
                return this._BitrateData;
            }
            set
            {
                this._BitrateData = value;
            }
        }

        /// <summary>
        /// The hex tag 0x15 is field 21, following BitrateData at 20. The next member, 0x16, is 22,
        /// and MeetingProfile's 0x1a is 26.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(0x15, IsRequired=false, Name="BitrateVideo", DataFormat=DataFormat.TwosComplement)]
        public int? BitrateVideo
        {
            get
            {
                return this._BitrateVideo;
            }
            set
            {
                this._BitrateVideo = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(0x16, IsRequired=false, Name="VideoFormat", DataFormat=DataFormat.Default)]
        public string VideoFormat
        {
            get
            {
                return this._VideoFormat;
            }
            set
            {
                this._VideoFormat = value;
            }
        }

        [ProtoMember(0x1a, IsRequired=false, Name="MeetingProfile", DataFormat=DataFormat.TwosComplement), DefaultValue((string) null)]
        public WebMeetingProfile? MeetingProfile
        {
            get
            {
                return this._MeetingProfile;
            }
            set
            {
                this._MeetingProfile = value;
            }
        }

        /// <summary>
        /// Same lazy extension store as the other messages; unknown tags read into this object are
        /// kept here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
		
        /// <summary>
        /// Builds a header line from Action, Id, Name and Description. If Participants is set, it
        /// adds a count line and then five indented lines per participant, joined with CRLF.
        /// Moderator, NotificationStatus and the other meeting fields are left out. A null value
        /// prints as empty text, so Id 5, Name "Sync", no description and two participants gives
        /// "Id: 5, Name: Sync, Desc: ", then "Participants: 2", then ten detail lines.
        /// </summary>
        public override string ToString()
        {
            // Any exception raised while building the text is caught. Its text is returned in
            // place of the description, so the exception does not reach the caller.
            try
            {
                string temp = $"Action: {this.Action}, Id: {this.Id}, Name: {this.Name}, Desc: {this.Description}";
                if (this.Participants != null)
                {
                    // Items is never null, because it is a readonly list created with its owner.
                    // Only Participants needs the null check above.
                    temp += $"\r\nParticipants: {this.Participants.Items.Count.ToString()}";
                    // Each participant adds five lines indented by two spaces. A null element in
                    // the list fails when reading participant.Action, which jumps to the catch
                    // below and discards the text built so far.
                    foreach (var participant in this.Participants.Items)
                    {
                        temp += $"\r\n  Action: {participant.Action}";
                        temp += $"\r\n  Key: {participant.Key}";
                        temp += $"\r\n  Name: {participant.Name}";
                        temp += $"\r\n  Email: {participant.Email}";
                        temp += $"\r\n  Extension: {participant.ExtensionNumber}";
                    }
                }
                return temp;
            }
            catch (Exception e)
            {
                // Exception.ToString includes the type, message and stack trace, so the result is
                // the error report rather than any part of the meeting text.
                return e.ToString();
            }
        }
    }

    /// <summary>
    /// Settings for a private room: 13 optional fields with tags 1 through 13 and none required. An
    /// instance with nothing assigned and no extension data encodes to zero bytes.
    /// </summary>
    [ProtoContract(Name="RequestWebMeetingPrivateRoom")]
    public class RequestWebMeetingPrivateRoom : IExtensible
    {
        private string _MeetingTitle;
        private string _OrganizerProperties;
        private string _ParticipantsProperties;
        private bool? _HideParticipants;
        private bool? _ForceModerator;
        private bool? _CanChangeMedia;
        private int? _BitrateData;
        private int? _BitrateVideo;
        private string _VideoFormat;
        private string _ParticipantName;
        private bool? _ClickToCall;
        private string _OrganizerKey;
        private string _OpenLink;
        private IExtension extensionObject;

        [ProtoMember(10, IsRequired=false, Name="ParticipantName", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string ParticipantName
        {
            get
            {
                return this._ParticipantName;
            }
            set
            {
                this._ParticipantName = value;
            }
        }
        
        /// <summary>
        /// This flag has three states. Null leaves the field off the wire, which a reader can tell
        /// apart from an explicit false.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="ClickToCall", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public bool? ClickToCall
        {
            get
            {
                return this._ClickToCall;
            }
            set
            {
                this._ClickToCall = value;
            }
        }
        
        [ProtoMember(7, IsRequired=false, Name="BitrateData", DataFormat=DataFormat.TwosComplement), DefaultValue((string) null)]
        public int? BitrateData
        {
            get
            {
                return this._BitrateData;
            }
            set
            {
                this._BitrateData = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="BitrateVideo", DataFormat=DataFormat.TwosComplement), DefaultValue((string) null)]
        public int? BitrateVideo
        {
            get
            {
                return this._BitrateVideo;
            }
            set
            {
                this._BitrateVideo = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(6, IsRequired=false, Name="CanChangeMedia", DataFormat=DataFormat.Default)]
        public bool? CanChangeMedia
        {
            get
            {
                return this._CanChangeMedia;
            }
            set
            {
                this._CanChangeMedia = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(5, IsRequired=false, Name="ForceModerator", DataFormat=DataFormat.Default)]
        public bool? ForceModerator
        {
            get
            {
                return this._ForceModerator;
            }
            set
            {
                this._ForceModerator = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(4, IsRequired=false, Name="HideParticipants", DataFormat=DataFormat.Default)]
        public bool? HideParticipants
        {
            get
            {
                return this._HideParticipants;
            }
            set
            {
                this._HideParticipants = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="ParticipantsProperties", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string ParticipantsProperties
        {
            get
            {
                return this._ParticipantsProperties;
            }
            set
            {
                this._ParticipantsProperties = value;
            }
        }
        
        [DefaultValue((string) null), ProtoMember(1, IsRequired=false, Name="MeetingTitle", DataFormat=DataFormat.Default)]
        public string MeetingTitle
        {
            get
            {
                return this._MeetingTitle;
            }
            set
            {
                this._MeetingTitle = value;
            }
        }
        [DefaultValue((string) null), ProtoMember(2, IsRequired=false, Name="OrganizerProperties", DataFormat=DataFormat.Default)]
        public string OrganizerProperties
        {
            get
            {
                return this._OrganizerProperties;
            }
            set
            {
                this._OrganizerProperties = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="VideoFormat", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string VideoFormat
        {
            get
            {
                return this._VideoFormat;
            }
            set
            {
                this._VideoFormat = value;
            }
        }
        [DefaultValue((string) null), ProtoMember(12, IsRequired=false, Name="OrganizerKey", DataFormat=DataFormat.Default)]
        public string OrganizerKey
        {
            get
            {
                return this._OrganizerKey;
            }
            set
            {
                this._OrganizerKey = value;
            }
        }

        /// <summary>
        /// OpenLink is field 13 here but field 1 in ResponseWebMeetingPrivateRoom. Moving it
        /// between the two messages must go through the property, not the encoded bytes.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="OpenLink", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public string OpenLink
        {
            get
            {
                return this._OpenLink;
            }
            set
            {
                this._OpenLink = value;
            }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

	/// <summary>
	/// Holds one optional string as field 1. When OpenLink is null and no extension data is
	/// present, the message encodes to zero bytes.
	/// </summary>
	[ProtoContract(Name="ResponseWebMeetingPrivateRoom")]
    public class ResponseWebMeetingPrivateRoom : IExtensible
    {
        private string _OpenLink;
        private IExtension extensionObject;

        [DefaultValue((string) null), ProtoMember(1, IsRequired=false, Name="OpenLink", DataFormat=DataFormat.Default)]
        public string OpenLink
        {
            get
            {
                return this._OpenLink;
            }
            set
            {
                this._OpenLink = value;
            }
        }

        /// <summary>
        /// Same lazy extension store as the other messages. An unknown field in a response is kept
        /// here rather than dropped.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
