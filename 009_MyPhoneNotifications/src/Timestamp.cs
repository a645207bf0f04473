/*
 * A point in time held as whole seconds plus a nanosecond part, both marked required on the wire.
 * This code provides no conversion to or from System.DateTime.
 */
using ProtoBuf;

namespace MyPhone.Notifications {
	[ProtoContract(Name=@"Timestamp")]
	public class Timestamp : IExtensible {
		private long? _seconds;
		[ProtoMember(1, IsRequired = true, Name=@"seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long? seconds {
			get {
				return _seconds;
			}
			set {
				_seconds = value;
			}
		}

		private int? _nanos;
		/// <summary>
		/// The nanosecond part is kept separate from seconds, so callers combine the two
		/// themselves.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"nanos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int? nanos {
			get {
				return _nanos;
			}
			set {
				_nanos = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
