/*
 * Converts a double to a Telerik GridViewLength for WPF bindings, and ConvertBack returns that
 * length's Value.
 */
using System;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace _soldeLin.Converters
{
    internal class GridViewLengthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing cast, so a null or non-double source throws.
            var val = (double) value;
            var result = new GridViewLength(val);
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((GridViewLength) value).Value;
        }
    }
}
