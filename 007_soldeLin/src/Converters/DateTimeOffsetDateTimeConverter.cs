using System;
using System.Globalization;
using System.Windows.Data;

namespace _soldeLin.Converters
{
    /// <summary>
    /// Turns the first bound value, a DateTimeOffset (e.g. a web meeting's start), into the local
    /// DateTime that date controls and text formatting use; back, a DateTime becomes a
    /// DateTimeOffset with the local offset.
    /// </summary>
    internal class DateTimeOffsetDateTimeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0 || !(values[0] is DateTimeOffset))
                return null;
            return ((DateTimeOffset)values[0]).LocalDateTime;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime))
                return new object[] { null };
            return new object[] { new DateTimeOffset((DateTime)value) };
        }
    }
}
