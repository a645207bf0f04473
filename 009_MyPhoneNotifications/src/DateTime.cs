/*
 * Wraps a calendar date and time as six optional integer fields (year down to second) that
 * protobuf-net reads and writes, and converts implicitly to and from System.DateTime. Converting
 * in brings Local values to UTC first and drops anything below a second. Converting out fills each
 * unset field from the current UTC clock and marks the result as Utc. Equals, GetHashCode and
 * ToString all go through that outbound conversion, so they act on the resulting moment rather
 * than on the raw fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace MyPhone.Notifications {
	[ProtoContract(Name = @"DateTime")]
	public class DateTime : IExtensible {
		private int? _Year;
		[ProtoMember(1, IsRequired = false, Name = @"Year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? Year {
			get {
				return _Year;
			}
			set {
				_Year = value;
			}
		}

		private int? _Month;
		[ProtoMember(2, IsRequired = false, Name = @"Month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? Month {
			get {
				return _Month;
			}
			set {
				_Month = value;
			}
		}

		private int? _Day;
		[ProtoMember(3, IsRequired = false, Name = @"Day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? Day {
			get {
				return _Day;
			}
			set {
				_Day = value;
			}
		}

		private int? _Hour;
		[ProtoMember(4, IsRequired = false, Name = @"Hour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? Hour {
			get {
				return _Hour;
			}
			set {
				_Hour = value;
			}
		}

		private int? _Minute;
		[ProtoMember(5, IsRequired = false, Name = @"Minute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? Minute {
			get {
				return _Minute;
			}
			set {
				_Minute = value;
			}
		}

		private int? _Second;
		[ProtoMember(6, IsRequired = false, Name = @"Second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(null)]
		public int? Second {
			get {
				return _Second;
			}
			set {
				_Second = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		public DateTime() {
		}

		public DateTime(System.DateTime dt) {
			// Only Local kinds are shifted. An Unspecified value is stored as if it were already
			// UTC, so a Local 10:30 at UTC+2 becomes Hour 8, Minute 30, while an Unspecified 10:30
			// stays Hour 10.
			var dtUtc = dt.Kind == DateTimeKind.Utc || dt.Kind == DateTimeKind.Unspecified ? dt : dt.ToUniversalTime();
			Day = dtUtc.Day;
			Month = dtUtc.Month;
			Year = dtUtc.Year;
			Hour = dtUtc.Hour;
			Minute = dtUtc.Minute;
			// Milliseconds and ticks are not kept, so a round trip through this type truncates to
			// whole seconds.
			Second = dtUtc.Second;
		}

		public static implicit operator DateTime(System.DateTime a) => new DateTime(a);

		public static implicit operator System.DateTime(DateTime a) {
			// The clock is read once, so every missing field comes from the same instant. With
			// only Hour and Minute set, the year, month, day and second come from now. A set Day
			// that does not exist in the month taken from now makes the System.DateTime
			// constructor throw ArgumentOutOfRangeException.
			var now = System.DateTime.UtcNow;
			return new System.DateTime(
				a.Year ?? now.Year,
				a.Month ?? now.Month,
				a.Day ?? now.Day,
				a.Hour ?? now.Hour,
				a.Minute ?? now.Minute,
				a.Second ?? now.Second,
				DateTimeKind.Utc);
		}

		/// <summary>
		/// Equality is decided after conversion, so an unset field and a field holding the current
		/// clock's value can compare equal.
		/// </summary>
		public override bool Equals(object obj) {
			if( obj is DateTime dt ) {
				return ((System.DateTime)this).Equals((System.DateTime)dt);
			}
			return false;
		}
		public override int GetHashCode() => ((System.DateTime)this).GetHashCode();
		public override string ToString() => ((System.DateTime)this).ToString();
	}
}
