/*
 * Defines the protobuf-net contracts for a call forwarding profile. ForwardingProfile is the root:
 * it carries the Action and Id, text fields, and optional sections for the available state, the
 * away state, default hours and a list of exception rules. Most of these sections end in
 * ForwardDestination values. The types hold no logic, only properties. Their ProtoMember numbers
 * fix the wire layout, and the IExtensible store keeps fields this code does not know, so those
 * fields are written back unchanged. Nullable members marked DefaultValue(null) are left off the
 * wire when null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications {
	/// <summary>
	/// Target for a forwarded call. FwdType is the only field marked required; Number is optional
	/// and stays null when absent from the message.
	/// </summary>
	[ProtoContract(Name = @"ForwardDestination")]
	public class ForwardDestination : IExtensible {
		private ForwardDestinationType? _FwdType;
		[ProtoMember(1, IsRequired = true, Name = @"FwdType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ForwardDestinationType? FwdType {
			get {
				return _FwdType;
			}
			set {
				_FwdType = value;
			}
		}

		private string _Number;
		[ProtoMember(2, IsRequired = false, Name = @"Number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string Number {
			get {
				return _Number;
			}
			set {
				_Number = value;
			}
		}

		/// <summary>
		/// protobuf-net fills this holder with unknown fields read from the wire and writes them
		/// out again on serialization. Every contract in this file repeats the pattern. With
		/// createIfMissing false, no holder is created when there is nothing to store.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}


	/// <summary>
	/// Available-state forwarding, grouped by three conditions: no answer (fields 1 to 6), busy (7
	/// to 9) and not registered (10 to 12). Each condition has an AllCalls flag plus separate
	/// external and internal destinations. Reordering the properties does not change the wire
	/// format, but changing a field number breaks compatibility with peers that use the same
	/// contract.
	/// </summary>
	[ProtoContract(Name=@"AvailableFPType")]
	public class AvailableFPType : IExtensible {
		/// <summary>
		/// Encoded as a plain varint (TwosComplement), so a negative value takes ten bytes on the
		/// wire instead of being zigzag-encoded.
		/// </summary>
		private int? _NoAnswerTimeout;
		[ProtoMember(1, IsRequired = false, Name=@"NoAnswerTimeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? NoAnswerTimeout {
			get {
				return _NoAnswerTimeout;
			}
			set {
				_NoAnswerTimeout = value;
			}
		}

		/// <summary>
		/// Nullable booleans have three states: null leaves the field off the wire, while false is
		/// written explicitly. The receiver can therefore tell "not set" apart from "off".
		/// </summary>
		private bool? _RingMyMobile;
		[ProtoMember(2, IsRequired = false, Name=@"RingMyMobile", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? RingMyMobile {
			get {
				return _RingMyMobile;
			}
			set {
				_RingMyMobile = value;
			}
		}

		private bool? _UsePhoneBusyStatus;
		[ProtoMember(3, IsRequired = false, Name=@"UsePhoneBusyStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? UsePhoneBusyStatus {
			get {
				return _UsePhoneBusyStatus;
			}
			set {
				_UsePhoneBusyStatus = value;
			}
		}

		private bool? _NoAnswerAllCalls;
		[ProtoMember(4, IsRequired = false, Name=@"NoAnswerAllCalls", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? NoAnswerAllCalls {
			get {
				return _NoAnswerAllCalls;
			}
			set {
				_NoAnswerAllCalls = value;
			}
		}

		/// <summary>
		/// Each condition keeps external and internal destinations apart, so a sender that sets
		/// only one leaves the other null and absent from the message.
		/// </summary>
		private ForwardDestination _NoAnswerExternal;
		[ProtoMember(5, IsRequired = false, Name = @"NoAnswerExternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ForwardDestination NoAnswerExternal {
			get {
				return _NoAnswerExternal;
			}
			set {
				_NoAnswerExternal = value;
			}
		}

		private ForwardDestination _NoAnswerInternal;
		[ProtoMember(6, IsRequired = false, Name = @"NoAnswerInternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ForwardDestination NoAnswerInternal {
			get {
				return _NoAnswerInternal;
			}
			set {
				_NoAnswerInternal = value;
			}
		}

		private bool? _BusyAllCalls;
		[ProtoMember(7, IsRequired = false, Name=@"BusyAllCalls", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? BusyAllCalls {
			get {
				return _BusyAllCalls;
			}
			set {
				_BusyAllCalls = value;
			}
		}

		private ForwardDestination _BusyExternal;
		[ProtoMember(8, IsRequired = false, Name = @"BusyExternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ForwardDestination BusyExternal {
			get {
				return _BusyExternal;
			}
			set {
				_BusyExternal = value;
			}
		}

		private ForwardDestination _BusyInternal;
		[ProtoMember(9, IsRequired = false, Name = @"BusyInternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ForwardDestination BusyInternal {
			get {
				return _BusyInternal;
			}
			set {
				_BusyInternal = value;
			}
		}

		private bool? _NotRegisteredAllCalls;
		[ProtoMember(10, IsRequired = false, Name=@"NotRegisteredAllCalls", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? NotRegisteredAllCalls {
			get {
				return _NotRegisteredAllCalls;
			}
			set {
				_NotRegisteredAllCalls = value;
			}
		}

		private ForwardDestination _NotRegisteredExternal;
		[ProtoMember(11, IsRequired = false, Name = @"NotRegisteredExternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ForwardDestination NotRegisteredExternal {
			get {
				return _NotRegisteredExternal;
			}
			set {
				_NotRegisteredExternal = value;
			}
		}

		private ForwardDestination _NotRegisteredInternal;
		[ProtoMember(12, IsRequired = false, Name = @"NotRegisteredInternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ForwardDestination NotRegisteredInternal {
			get {
				return _NotRegisteredInternal;
			}
			set {
				_NotRegisteredInternal = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Away-state forwarding. Two flags choose whether the rule applies at all hours for internal
	/// and for external callers, and each caller group has its own destination.
	/// </summary>
	[ProtoContract(Name = @"AwayFPType")]
	public class AwayFPType : IExtensible {
		private bool? _AllHoursInternal;
		[ProtoMember(1, IsRequired = false, Name=@"AllHoursInternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? AllHoursInternal {
			get {
				return _AllHoursInternal;
			}
			set {
				_AllHoursInternal = value;
			}
		}

		private bool? _AllHoursExternal;
		[ProtoMember(2, IsRequired = false, Name=@"AllHoursExternal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? AllHoursExternal {
			get {
				return _AllHoursExternal;
			}
			set {
				_AllHoursExternal = value;
			}
		}

		private ForwardDestination _InternalRule;
		[ProtoMember(3, IsRequired = false, Name = @"InternalRule", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ForwardDestination InternalRule {
			get {
				return _InternalRule;
			}
			set {
				_InternalRule = value;
			}
		}

		private ForwardDestination _ExternalRule;
		[ProtoMember(4, IsRequired = false, Name = @"ExternalRule", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ForwardDestination ExternalRule {
			get {
				return _ExternalRule;
			}
			set {
				_ExternalRule = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// The rules list is read-only and created on construction, so it is never null. protobuf-net
	/// adds each decoded ExceptionRule to it instead of replacing it. Callers change the list
	/// through Add or Remove, and an empty list writes nothing to the wire.
	/// </summary>
	[ProtoContract(Name=@"ExceptionFPType")]
	public class ExceptionFPType : IExtensible {
		private readonly List<ExceptionRule> _Exceptions = new List<ExceptionRule>();
		/// <summary>
		/// A repeated field: each list element is written as its own field-1 entry, in list order,
		/// and read back in the same order.
		/// </summary>
		[ProtoMember(1, Name = @"Exceptions", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<ExceptionRule> Exceptions => _Exceptions;

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// One exception entry that pairs a CallerId string with an hours rule and a destination. All
	/// three fields are optional, so any of them can arrive as null.
	/// </summary>
	[ProtoContract(Name=@"ExceptionRule")]
	public class ExceptionRule : IExtensible {
		private string _CallerId;
		[ProtoMember(1, IsRequired = false, Name=@"CallerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string CallerId {
			get {
				return _CallerId;
			}
			set {
				_CallerId = value;
			}
		}

		private OfficeHoursRule _Hours;
		[ProtoMember(2, IsRequired = false, Name = @"Hours", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public OfficeHoursRule Hours {
			get {
				return _Hours;
			}
			set {
				_Hours = value;
			}
		}

		private ForwardDestination _Destination;
		[ProtoMember(3, IsRequired = false, Name = @"Destination", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ForwardDestination Destination {
			get {
				return _Destination;
			}
			set {
				_Destination = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Root message of a forwarding profile. Only Action and Id are marked required; every section
	/// below is optional and is null when the peer did not send it.
	/// </summary>
	[ProtoContract(Name=@"ForwardingProfile")]
	public class ForwardingProfile : IExtensible {
		private ActionType? _Action;
		/// <summary>
		/// Nullable in C# yet marked required on the wire, so code that builds a profile is
		/// expected to set Action and Id before serializing.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public ActionType? Action {
			get {
				return _Action;
			}
			set {
				_Action = value;
			}
		}

		private int? _Id;
		[ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int? Id {
			get {
				return _Id;
			}
			set {
				_Id = value;
			}
		}

		private string _Name;
		[ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string Name {
			get {
				return _Name;
			}
			set {
				_Name = value;
			}
		}

		private string _CustomMessage;
		[ProtoMember(4, IsRequired = false, Name=@"CustomMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string CustomMessage {
			get {
				return _CustomMessage;
			}
			set {
				_CustomMessage = value;
			}
		}

		private string _CustomName;
		[ProtoMember(5, IsRequired = false, Name=@"CustomName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string CustomName {
			get {
				return _CustomName;
			}
			set {
				_CustomName = value;
			}
		}

		private AvailableFPType _Available;
		[ProtoMember(6, IsRequired = false, Name = @"Available", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public AvailableFPType Available {
			get {
				return _Available;
			}
			set {
				_Available = value;
			}
		}

		private AwayFPType _Away;
		[ProtoMember(7, IsRequired = false, Name = @"Away", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public AwayFPType Away {
			get {
				return _Away;
			}
			set {
				_Away = value;
			}
		}

		/// <summary>
		/// Default-hours section, field 8. It is laid out on fewer lines than its siblings but is
		/// handled the same way.
		/// </summary>
		private OfficeHoursFPType _DefaultHours;
		[ProtoMember(8, IsRequired = false, Name = @"DefaultHours", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public OfficeHoursFPType DefaultHours
		{
			get { return _DefaultHours; }
			set { _DefaultHours = value; }
		}

		/// <summary>
		/// Field 9 reuses the name Exceptions for a wrapper object. The rules themselves sit one
		/// level down, in ExceptionFPType.Exceptions.
		/// </summary>
		private ExceptionFPType _Exceptions;
		[ProtoMember(9, IsRequired = false, Name = @"Exceptions", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ExceptionFPType Exceptions {
			get {
				return _Exceptions;
			}
			set {
				_Exceptions = value;
			}
		}

		/// <summary>
		/// Null means the field was not sent, which is different from an explicit false.
		/// </summary>
		private bool? _BlockPush;
		[ProtoMember(10, IsRequired = false, Name=@"BlockPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? BlockPush {
			get {
				return _BlockPush;
			}
			set {
				_BlockPush = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
