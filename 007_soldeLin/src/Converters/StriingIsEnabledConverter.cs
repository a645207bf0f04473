/*
 * Binding converter: true for a string with any non-whitespace character, false for null,
 * non-string or blank input; no reverse conversion.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace _soldeLin.Converters
{
    public class StriingIsEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringValue = value as string;
            if (stringValue == null) return false;

            // Trimming first makes a whitespace-only value such as "   " count as blank.
            if(string.IsNullOrEmpty(stringValue.Trim())) return false;

            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
