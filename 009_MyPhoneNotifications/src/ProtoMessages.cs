/*
 * Defines protobuf-net message contracts for three groups of requests and responses: getting and
 * putting files in a folder, listing, counting and updating queued call records, and reading,
 * counting and deleting call history. The classes hold no logic beyond properties. protobuf-net
 * creates each one through its parameterless constructor, sets properties by tag number, and
 * writes them back out in tag order. Responses nest record types. ResponseQueueCalls holds
 * QueueCallRecord items, and ResponseCallHistory holds CallHistoryRecord items, each of which
 * holds a CallHistoryConnections list of CallHistoryParty legs. Every class keeps an extension
 * object, so fields it does not declare survive a read followed by a re-write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications
{
	#region Generic File Request/Response

	/// <summary>
	/// Asks for one file. Folder is tag 1 and marked required, while FileName and Extension are
	/// optional strings that are left off the wire while null.
	/// </summary>
	[ProtoContract(Name=@"RequestGetFile")]
	public class RequestGetFile : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net uses this parameterless constructor to create the instance before it
		/// assigns any field read from the stream, so it has to stay.
		/// </summary>
		public RequestGetFile() {}
		

		/// <summary>
		/// Nullable so the instance can exist before tag 1 is read. IsRequired makes protobuf-net
		/// write a set value even when it equals the enum's zero value, and TwosComplement sends it
		/// as a plain varint.
		/// </summary>
		private global::MyPhone.Notifications.UsersFolder? _Folder;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Folder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::MyPhone.Notifications.UsersFolder? Folder
		{
			get { return _Folder; }
			set { _Folder = value; }
		}
		private string _FileName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"FileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}
		private string _Extension;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string Extension
		{
			get { return _Extension; }
			set { _Extension = value; }
		}
		/// <summary>
		/// Stores fields read from the stream whose tags this contract does not declare.
		/// Extensible.GetExtensionObject creates the store lazily, only when createIfMissing is
		/// true, so a message with no unknown fields keeps it null.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		/// <summary>
		/// Builds a log text from Folder and FileName; string.Format prints a null argument as
		/// empty. For example, Folder null and FileName "a.txt" gives "RequestGetFile: Folder=,
		/// FileName=a.txt".
		/// </summary>
		public override string ToString()
		{
			return string.Format("RequestGetFile: Folder={0}, FileName={1}", Folder, FileName);
		}
	}

	/// <summary>
	/// Uploads a file using the same Folder and FileName tags as RequestGetFile, with the bytes in
	/// tag 3. Extension therefore sits at tag 4 here but at tag 3 in RequestGetFile, so code that
	/// reads raw tags must treat the two messages separately.
	/// </summary>
	[ProtoContract(Name=@"RequestPutFile")]
	public class RequestPutFile : global::ProtoBuf.IExtensible
	{
		public RequestPutFile() {}
		

		private global::MyPhone.Notifications.UsersFolder? _Folder;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Folder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::MyPhone.Notifications.UsersFolder? Folder
		{
			get { return _Folder; }
			set { _Folder = value; }
		}
		private string _FileName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"FileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}
		/// <summary>
		/// The whole file travels as one length-delimited field, so both ends hold the complete
		/// array in memory. A null array is not written.
		/// </summary>
		private byte[] _Content;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] Content
		{
			get { return _Content; }
			set { _Content = value; }
		}
		private string _Extension;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Extension", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string Extension
		{
			get { return _Extension; }
			set { _Extension = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Carries only file bytes, with no folder or name. With Content null, the message has no
	/// fields and serializes to zero bytes.
	/// </summary>
	[ProtoContract(Name=@"ResponseFile")]
	public class ResponseFile : global::ProtoBuf.IExtensible
	{
		public ResponseFile() {}
		
		private byte[] _Content;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] Content
		{
			get { return _Content; }
			set { _Content = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	#endregion

	#region Queue

	/// <summary>
	/// One queued call, as returned in ResponseQueueCalls.Records. Id is the only required field;
	/// the other fields describe the queue, the caller and the state and are each skipped while
	/// null.
	/// </summary>
	[ProtoContract(Name=@"QueueCallRecord")]
	public class QueueCallRecord : global::ProtoBuf.IExtensible
	{
		public QueueCallRecord() {}
		
		private int? _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int? Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private string _QueueNumber;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"QueueNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string QueueNumber
		{
			get { return _QueueNumber; }
			set { _QueueNumber = value; }
		}
		/// <summary>
		/// A non-nullable DateTime, so an unset time reads as default(DateTime) rather than null
		/// and cannot be told apart from a real value at that instant. DataFormat.Default keeps
		/// protobuf-net's own DateTime encoding.
		/// </summary>
		private global::System.DateTime _TimeStart = default(global::System.DateTime);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"TimeStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::System.DateTime TimeStart
		{
			get { return _TimeStart; }
			set { _TimeStart = value; }
		}
		/// <summary>
		/// Waiting and Polling travel as free text rather than numeric fields, so this contract
		/// puts no format on their contents.
		/// </summary>
		private string _Waiting;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Waiting", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string Waiting
		{
			get { return _Waiting; }
			set { _Waiting = value; }
		}
		private string _Polling;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Polling", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string Polling
		{
			get { return _Polling; }
			set { _Polling = value; }
		}
		private string _FromUserPart;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"FromUserPart", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string FromUserPart
		{
			get { return _FromUserPart; }
			set { _FromUserPart = value; }
		}
		private string _FromDisplayName;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"FromDisplayName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string FromDisplayName
		{
			get { return _FromDisplayName; }
			set { _FromDisplayName = value; }
		}
		/// <summary>
		/// Uses the same QueueCallDealStatus enum as RequestSetQueueCallData and its bulk form, so
		/// adding or renumbering enum values changes how all three messages decode.
		/// </summary>
		private global::MyPhone.Notifications.QueueCallDealStatus? _DealStatus = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"DealStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MyPhone.Notifications.QueueCallDealStatus? DealStatus
		{
			get { return _DealStatus; }
			set { _DealStatus = value; }
		}
		/// <summary>
		/// Has three states: null is not written, while true and false are both sent, so a reader
		/// can tell an absent flag from false.
		/// </summary>
		private bool? _IsManager = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"IsManager", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public bool? IsManager
		{
			get { return _IsManager; }
			set { _IsManager = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Asks for a page of queue records. TimeStart, RecordLimit and RecordOffset are all optional,
	/// and a null limit or offset is simply not sent, which leaves the choice to the receiver.
	/// </summary>
	[ProtoContract(Name=@"RequestQueueCalls")]
	public class RequestQueueCalls : global::ProtoBuf.IExtensible
	{
		public RequestQueueCalls() {}
		
		private global::System.DateTime _TimeStart = default(global::System.DateTime);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TimeStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::System.DateTime TimeStart
		{
			get { return _TimeStart; }
			set { _TimeStart = value; }
		}
		private int? _RecordLimit = null;
		/// <summary>
		/// TwosComplement writes the int as a plain varint. A limit such as 50 takes one payload
		/// byte, while any negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"RecordLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(null)]
		public int? RecordLimit
		{
			get { return _RecordLimit; }
			set { _RecordLimit = value; }
		}
		private int? _RecordOffset = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"RecordOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(null)]
		public int? RecordOffset
		{
			get { return _RecordOffset; }
			set { _RecordOffset = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Like RequestQueueCalls but without the paging fields; it keeps TimeStart under the same tag
	/// 1.
	/// </summary>
	[ProtoContract(Name=@"RequestQueueCallsCount")]
	public class RequestQueueCallsCount : global::ProtoBuf.IExtensible
	{
		public RequestQueueCallsCount() {}
		
		private global::System.DateTime _TimeStart = default(global::System.DateTime);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TimeStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::System.DateTime TimeStart
		{
			get { return _TimeStart; }
			set { _TimeStart = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Updates one queue record named by its required Id. DealStatus, IsVisible and QueueNumber are
	/// each optional, so the message carries only the fields that were set.
	/// </summary>
	[ProtoContract(Name=@"RequestSetQueueCallData")]
	public class RequestSetQueueCallData : global::ProtoBuf.IExtensible
	{
		public RequestSetQueueCallData() {}
		
		private int? _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int? Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private global::MyPhone.Notifications.QueueCallDealStatus? _DealStatus = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DealStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MyPhone.Notifications.QueueCallDealStatus? DealStatus
		{
			get { return _DealStatus; }
			set { _DealStatus = value; }
		}
		private bool? _IsVisible = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsVisible", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public bool? IsVisible
		{
			get { return _IsVisible; }
			set { _IsVisible = value; }
		}
		private string _QueueNumber;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"QueueNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string QueueNumber
		{
			get { return _QueueNumber; }
			set { _QueueNumber = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Bulk form of RequestSetQueueCallData: a single DealStatus and IsVisible pair alongside lists
	/// of Ids and queue numbers. Because the lists come first, the tags are numbered differently
	/// from the single-record message.
	/// </summary>
	[ProtoContract(Name=@"RequestSetQueueCallDataBulk")]
	public class RequestSetQueueCallDataBulk : global::ProtoBuf.IExtensible
	{
		public RequestSetQueueCallDataBulk() {}
		
		/// <summary>
		/// A get-only list with no setter, so protobuf-net adds each decoded element to this
		/// existing list. Merging into an instance that already holds Ids appends to them rather
		/// than replacing them. IsPacked is not set, so each element is written with its own tag.
		/// </summary>
		private readonly List<int?> _IdList = new List<int?>();
		[global::ProtoBuf.ProtoMember(1, Name=@"IdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int?> IdList
		{
			get { return _IdList; }
		}
		

		/// <summary>
		/// A separate list from IdList; nothing here pairs a queue number with an Id by position,
		/// and the two lists may differ in length, including one being empty.
		/// </summary>
		private readonly List<string> _QueueNumbers = new List<string>();
		[global::ProtoBuf.ProtoMember(2, Name=@"QueueNumbers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> QueueNumbers
		{
			get { return _QueueNumbers; }
		}
		
		private global::MyPhone.Notifications.QueueCallDealStatus? _DealStatus = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"DealStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MyPhone.Notifications.QueueCallDealStatus? DealStatus
		{
			get { return _DealStatus; }
			set { _DealStatus = value; }
		}
		private bool? _IsVisible = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"IsVisible", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public bool? IsVisible
		{
			get { return _IsVisible; }
			set { _IsVisible = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Wraps a page of QueueCallRecord items. An empty list writes nothing for tag 1, so a response
	/// with no records is zero bytes long.
	/// </summary>
	[ProtoContract(Name=@"ResponseQueueCalls")]
	public class ResponseQueueCalls : global::ProtoBuf.IExtensible
	{
		public ResponseQueueCalls() {}
		
		private readonly List<global::MyPhone.Notifications.QueueCallRecord> _Records = new List<global::MyPhone.Notifications.QueueCallRecord>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Records", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MyPhone.Notifications.QueueCallRecord> Records
		{
			get { return _Records; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region Call History

	/// <summary>
	/// One leg of a call. It has a required Id and three timestamps, then two parallel groups of
	/// fields, Party and Via (each a DN, its DnType, a name and a caller id), plus ViaRole and
	/// CallType.
	/// </summary>
	[ProtoContract(Name=@"CallHistoryParty")]
	public class CallHistoryParty : global::ProtoBuf.IExtensible
	{
		public CallHistoryParty() {}
		
		private int? _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int? Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		/// <summary>
		/// StartTime, ConnectedAt and EndedAt are non-nullable, so any of them left unset stays
		/// default(DateTime) instead of being marked as missing.
		/// </summary>
		private global::System.DateTime _StartTime = default(global::System.DateTime);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"StartTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::System.DateTime StartTime
		{
			get { return _StartTime; }
			set { _StartTime = value; }
		}
		private global::System.DateTime _ConnectedAt = default(global::System.DateTime);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ConnectedAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::System.DateTime ConnectedAt
		{
			get { return _ConnectedAt; }
			set { _ConnectedAt = value; }
		}
		private global::System.DateTime _EndedAt = default(global::System.DateTime);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"EndedAt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::System.DateTime EndedAt
		{
			get { return _EndedAt; }
			set { _EndedAt = value; }
		}
		private string _PartyDN;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"PartyDN", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string PartyDN
		{
			get { return _PartyDN; }
			set { _PartyDN = value; }
		}
		/// <summary>
		/// Nullable enum with no initializer, which makes it null by default, so an unknown party
		/// type is left off the wire rather than sent as the enum's zero value.
		/// </summary>
		private global::MyPhone.Notifications.DnType? _PartyDNType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"PartyDNType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MyPhone.Notifications.DnType? PartyDNType
		{
			get { return _PartyDNType; }
			set { _PartyDNType = value; }
		}
		private string _PartyDNName;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PartyDNName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string PartyDNName
		{
			get { return _PartyDNName; }
			set { _PartyDNName = value; }
		}
		private string _PartyCallerId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PartyCallerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string PartyCallerId
		{
			get { return _PartyCallerId; }
			set { _PartyCallerId = value; }
		}
		/// <summary>
		/// ViaRole and the Via fields after it are all optional, so a leg with no intermediary can
		/// omit tags 9 to 13 entirely.
		/// </summary>
		private global::MyPhone.Notifications.CallHistoryViaRole? _ViaRole;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ViaRole", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MyPhone.Notifications.CallHistoryViaRole? ViaRole
		{
			get { return _ViaRole; }
			set { _ViaRole = value; }
		}
		private string _ViaDN;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ViaDN", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string ViaDN
		{
			get { return _ViaDN; }
			set { _ViaDN = value; }
		}
		private global::MyPhone.Notifications.DnType? _ViaDNType;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ViaDNType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MyPhone.Notifications.DnType? ViaDNType
		{
			get { return _ViaDNType; }
			set { _ViaDNType = value; }
		}
		private string _ViaDNName;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ViaDNName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string ViaDNName
		{
			get { return _ViaDNName; }
			set { _ViaDNName = value; }
		}
		private string _ViaCallerId;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ViaCallerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public string ViaCallerId
		{
			get { return _ViaCallerId; }
			set { _ViaCallerId = value; }
		}
		/// <summary>
		/// Uses the same CallHistoryType enum that RequestCallHistory and RequestCallHistoryCount
		/// mark as required in tag 1.
		/// </summary>
		private global::MyPhone.Notifications.CallHistoryType? _CallType = null;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"CallType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MyPhone.Notifications.CallHistoryType? CallType
		{
			get { return _CallType; }
			set { _CallType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// A wrapper message that only holds the repeated parties list. It is nested under
	/// CallHistoryRecord.connections instead of being a list on the record itself.
	/// </summary>
	[ProtoContract(Name=@"CallHistoryConnections")]
	public class CallHistoryConnections : global::ProtoBuf.IExtensible
	{
		public CallHistoryConnections() {}
		
		/// <summary>
		/// The lowercase property and contract Name matter only for schema output. Binary data
		/// depends on tag 1, so a rename leaves the wire unchanged while a tag change does not.
		/// </summary>
		private readonly List<global::MyPhone.Notifications.CallHistoryParty> _parties = new List<global::MyPhone.Notifications.CallHistoryParty>();
		[global::ProtoBuf.ProtoMember(1, Name=@"parties", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MyPhone.Notifications.CallHistoryParty> parties
		{
			get { return _parties; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// One history entry. DnOwner is tag 1 and Id is tag 2, both required, and the legs sit in the
	/// nested connections message.
	/// </summary>
	[ProtoContract(Name=@"CallHistoryRecord")]
	public class CallHistoryRecord : global::ProtoBuf.IExtensible
	{
		public CallHistoryRecord() {}
		
		private string _DnOwner;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"DnOwner", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string DnOwner
		{
			get { return _DnOwner; }
			set { _DnOwner = value; }
		}
		private int? _Id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int? Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private global::MyPhone.Notifications.CallHistoryConnections _connections;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"connections", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MyPhone.Notifications.CallHistoryConnections connections
		{
			get { return _connections; }
			set { _connections = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Unlike RequestQueueCalls, every field here is required, so protobuf-net writes CallType,
	/// DnOwner, RecordLimit and RecordOffset whenever they are set. For example, RecordOffset 0 is
	/// still sent as tag 4 with value 0.
	/// </summary>
	[ProtoContract(Name=@"RequestCallHistory")]
	public class RequestCallHistory : global::ProtoBuf.IExtensible
	{
		public RequestCallHistory() {}
		
		private global::MyPhone.Notifications.CallHistoryType? _CallType = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CallType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::MyPhone.Notifications.CallHistoryType? CallType
		{
			get { return _CallType; }
			set { _CallType = value; }
		}
		private string _DnOwner;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"DnOwner", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string DnOwner
		{
			get { return _DnOwner; }
			set { _DnOwner = value; }
		}
		/// <summary>
		/// RecordLimit and RecordOffset start null even though they are marked required, so the
		/// sender has to assign them before serializing for them to appear on the wire.
		/// </summary>
		private int? _RecordLimit = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RecordLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int? RecordLimit
		{
			get { return _RecordLimit; }
			set { _RecordLimit = value; }
		}
		private int? _RecordOffset = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"RecordOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int? RecordOffset
		{
			get { return _RecordOffset; }
			set { _RecordOffset = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Keeps the same CallType and DnOwner pair as RequestCallHistory, under the same tags 1 and 2,
	/// but drops the paging fields.
	/// </summary>
	[ProtoContract(Name=@"RequestCallHistoryCount")]
	public class RequestCallHistoryCount : global::ProtoBuf.IExtensible
	{
		public RequestCallHistoryCount() {}
		
		private global::MyPhone.Notifications.CallHistoryType? _CallType = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CallType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::MyPhone.Notifications.CallHistoryType? CallType
		{
			get { return _CallType; }
			set { _CallType = value; }
		}
		private string _DnOwner;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"DnOwner", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string DnOwner
		{
			get { return _DnOwner; }
			set { _DnOwner = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	/// <summary>
	/// Wraps the CallHistoryRecord list. Each record nests its own connections message, so one
	/// response can carry several levels of length-delimited data.
	/// </summary>
	[ProtoContract(Name=@"ResponseCallHistory")]
	public class ResponseCallHistory : global::ProtoBuf.IExtensible
	{
		public ResponseCallHistory() {}
		
		private readonly List<global::MyPhone.Notifications.CallHistoryRecord> _Records = new List<global::MyPhone.Notifications.CallHistoryRecord>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Records", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MyPhone.Notifications.CallHistoryRecord> Records
		{
			get { return _Records; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Has a single required Count. As a TwosComplement varint, a count such as 300 takes two
	/// payload bytes, and 127 or less takes one.
	/// </summary>
	[ProtoContract(Name=@"ResponseCallHistoryCount")]
	public class ResponseCallHistoryCount : global::ProtoBuf.IExtensible
	{
		public ResponseCallHistoryCount() {}
		
		private int? _Count;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int? Count
		{
			get { return _Count; }
			set { _Count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Declares IdList before Type, but tags set the wire order. protobuf-net writes Type (tag 1)
	/// first, then each IdList entry (tag 2), then StartFrom (tag 3).
	/// </summary>
	[ProtoContract(Name=@"RequestDeleteCallHistory")]
	public class RequestDeleteCallHistory : global::ProtoBuf.IExtensible
	{
		public RequestDeleteCallHistory() {}
		
		/// <summary>
		/// A get-only list, like IdList in the bulk queue update, so decoded Ids are added to the
		/// existing list and an empty list sends nothing.
		/// </summary>
		private readonly List<int?> _IdList = new List<int?>();
		[global::ProtoBuf.ProtoMember(2, Name=@"IdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int?> IdList
		{
			get { return _IdList; }
		}
		
		/// <summary>
		/// The only required member. IdList and StartFrom are both optional, and this contract does
		/// not stop them from being sent together.
		/// </summary>
		private global::MyPhone.Notifications.DeleteHistoryType? _Type = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::MyPhone.Notifications.DeleteHistoryType? Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		/// <summary>
		/// A non-nullable DateTime, so when left unset it holds default(DateTime) rather than null.
		/// </summary>
		private global::System.DateTime _StartFrom = default(global::System.DateTime);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"StartFrom", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::System.DateTime StartFrom
		{
			get { return _StartFrom; }
			set { _StartFrom = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

}
