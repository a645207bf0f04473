/*
 * Holds the two login messages: Login, the request that carries the user name and optional
 * credentials and client details, and LoginInfo, the reply that carries the authentication result
 * and session and server details. Both are protobuf-net property bags with no logic beyond a short
 * ToString on the reply. Unknown fields are kept in the extension store so they survive a read and
 * write.
 */
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications {
	/// <summary>
	/// Login request. User is the only field marked required; the password and the version and info
	/// strings are optional and null when not sent.
	/// </summary>
	[ProtoContract(Name=@"Login")]
	public class Login : IExtensible {
		private string _User;
		/// <summary>
		/// Marked required, so a Login message built in code should always have User set.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"User", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string User {
			get {
				return _User;
			}
			set {
				_User = value;
			}
		}

		private string _Password;
		[ProtoMember(2, IsRequired = false, Name=@"Password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string Password {
			get {
				return _Password;
			}
			set {
				_Password = value;
			}
		}

		private string _ClientVersion;
		[ProtoMember(3, IsRequired = false, Name=@"ClientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string ClientVersion {
			get {
				return _ClientVersion;
			}
			set {
				_ClientVersion = value;
			}
		}

		private string _ClientInfo;
		[ProtoMember(4, IsRequired = false, Name=@"ClientInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string ClientInfo {
			get {
				return _ClientInfo;
			}
			set {
				_ClientInfo = value;
			}
		}

		private string _ProtocolVersion;
		[ProtoMember(5, IsRequired = false, Name=@"ProtocolVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string ProtocolVersion {
			get {
				return _ProtocolVersion;
			}
			set {
				_ProtocolVersion = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Reply to a login. Every field is optional, so any of them can be null after reading,
	/// including IsAuthenticated.
	/// </summary>
	[ProtoContract(Name=@"LoginInfo")]
	public class LoginInfo : IExtensible {
		private int? _ExtensionId;
		[ProtoMember(1, IsRequired = false, Name=@"ExtensionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? ExtensionId {
			get {
				return _ExtensionId;
			}
			set {
				_ExtensionId = value;
			}
		}

		private bool? _IsAuthenticated;
		/// <summary>
		/// A null value means the field was absent, which is not the same as false. Code that
		/// checks the result should handle both.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"IsAuthenticated", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? IsAuthenticated {
			get {
				return _IsAuthenticated;
			}
			set {
				_IsAuthenticated = value;
			}
		}

		private string _ValidationMessage;
		[ProtoMember(3, IsRequired = false, Name=@"ValidationMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string ValidationMessage {
			get {
				return _ValidationMessage;
			}
			set {
				_ValidationMessage = value;
			}
		}

		/// <summary>
		/// The nonce and session id are carried as opaque strings; this type does not interpret
		/// them.
		/// </summary>
		private string _Nonce;
		[ProtoMember(4, IsRequired = false, Name=@"Nonce", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string Nonce
		{
			get
			{
				return _Nonce;
			}
			set 
			{
				_Nonce = value;
			}
		}

		private string _SessionId;
		[ProtoMember(5, IsRequired = false, Name=@"SessionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string SessionId
		{
			get 
			{
				return _SessionId;
			}
			set
			{
				_SessionId = value;
			}
		}

		private int? _AddpTimeout;
		[ProtoMember(6, IsRequired = false, Name=@"AddpTimeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? AddpTimeout
		{
			get 
			{
				return _AddpTimeout;
			}
			set
			{
				_AddpTimeout = value;
			}
		}

		private string _ServerVersion;
		[ProtoMember(7, IsRequired = false, Name=@"ServerVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string ServerVersion
		{
			get 
			{
				return _ServerVersion;
			}
			set
			{
				_ServerVersion = value;
			}
		}

		private bool? _UpdateAvailable;
		[ProtoMember(8, IsRequired = false, Name=@"UpdateAvailable", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public bool? UpdateAvailable
		{
			get 
			{
				return _UpdateAvailable;
			}
			set
			{
				_UpdateAvailable = value;
			}
		}

		/// <summary>
		/// Carried as a raw integer. Its meaning is not decided here, so unknown values pass
		/// through unchanged.
		/// </summary>
		private int? _LicenseType;
		[ProtoMember(9, IsRequired = false, Name=@"LicenseType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? LicenseType
		{
			get 
			{
				return _LicenseType;
			}
			set
			{
				_LicenseType = value;
			}
		}

		private string _LicenseProduct;
		[ProtoMember(10, IsRequired = false, Name=@"LicenseProduct", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string LicenseProduct
		{
			get 
			{
				return _LicenseProduct;
			}
			set
			{
				_LicenseProduct = value;
			}
		}

		private string _PbxVersion;
		[ProtoMember(11, IsRequired = false, Name=@"PbxVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(string))]
		public string PbxVersion
		{
			get 
			{
				return _PbxVersion;
			}
			set
			{
				_PbxVersion = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		/// <summary>
		/// Shows only the session id, the auth flag and the message. In string interpolation a null
		/// string or a null bool prints as empty text.
		/// </summary>
		public override string ToString() => 
			$"LoginInfo: SessionId={SessionId}, Auth?={IsAuthenticated}, Message={ValidationMessage}";
	}
}
