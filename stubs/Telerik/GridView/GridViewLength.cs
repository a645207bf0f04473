// Stand-in for the third-party WPF control library that can't be had here: the width of a grid
// column (pixels, a share of the remaining width, or sized to its content), written in XAML as
// "80", "*", "2*" or "Auto".
using System;
using System.ComponentModel;
using System.Globalization;

namespace Telerik.Windows.Controls
{
	/// <summary>
	/// This stub has only three units. The library's GridViewLengthUnitType also has SizeToCells
	/// and SizeToHeader, so a XAML width such as "SizeToHeader" falls through to double.Parse in
	/// the converter below and throws a FormatException here.
	/// </summary>
	public enum GridViewLengthUnitType
	{
		Auto,
		Pixel,
		Star
	}

	[TypeConverter(typeof(GridViewLengthTypeConverter))]
	public struct GridViewLength : IEquatable<GridViewLength>
	{
		private readonly double value;
		private readonly GridViewLengthUnitType unitType;

		public GridViewLength(double pixels)
			: this(pixels, GridViewLengthUnitType.Pixel)
		{
		}

		public GridViewLength(double value, GridViewLengthUnitType type)
		{
			if (double.IsNaN(value) || double.IsInfinity(value) || value < 0)
				throw new ArgumentOutOfRangeException("value");
			this.value = type == GridViewLengthUnitType.Auto ? 1.0 : value;
			unitType = type;
		}

		public static GridViewLength Auto
		{
			get { return new GridViewLength(1.0, GridViewLengthUnitType.Auto); }
		}

		public double Value { get { return unitType == GridViewLengthUnitType.Auto ? 1.0 : value; } }

		public GridViewLengthUnitType UnitType { get { return unitType; } }

		public bool IsAuto { get { return unitType == GridViewLengthUnitType.Auto; } }

		public bool IsStar { get { return unitType == GridViewLengthUnitType.Star; } }

		public bool IsAbsolute { get { return unitType == GridViewLengthUnitType.Pixel; } }

		public bool Equals(GridViewLength other)
		{
			return unitType == other.unitType && Value == other.Value;
		}

		public override bool Equals(object obj)
		{
			return obj is GridViewLength && Equals((GridViewLength)obj);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode() ^ (int)unitType;
		}

		public static bool operator ==(GridViewLength a, GridViewLength b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(GridViewLength a, GridViewLength b)
		{
			return !a.Equals(b);
		}

		public override string ToString()
		{
			switch (unitType)
			{
				case GridViewLengthUnitType.Auto:
					return "Auto";
				case GridViewLengthUnitType.Star:
					return Value == 1.0 ? "*" : Value.ToString(CultureInfo.InvariantCulture) + "*";
				default:
					return Value.ToString(CultureInfo.InvariantCulture);
			}
		}
	}

	/// <summary>Reads and writes a GridViewLength as "Auto", "*", "2*" or a number of pixels.</summary>
	public class GridViewLengthTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || sourceType == typeof(double) || sourceType == typeof(int) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is double)
				return new GridViewLength((double)value);
			if (value is int)
				return new GridViewLength((int)value);
			var text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);
			text = text.Trim();
			if (string.Equals(text, "Auto", StringComparison.OrdinalIgnoreCase))
				return GridViewLength.Auto;
			if (text.EndsWith("*", StringComparison.Ordinal))
			{
				var factor = text.Substring(0, text.Length - 1).Trim();
				return new GridViewLength(factor.Length == 0 ? 1.0 : double.Parse(factor, NumberStyles.Float, CultureInfo.InvariantCulture), GridViewLengthUnitType.Star);
			}
			return new GridViewLength(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is GridViewLength)
				return value.ToString();
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
