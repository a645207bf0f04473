using System;
using System.Globalization;
using System.Windows.Data;

namespace _soldeLin.Converters
{
    /// <summary>
    /// Formats a date only after the multi-value pipe converter has turned the bound values into a
    /// DateTime.
    /// </summary>
    internal class DateTimeOffsetStringConverter : IMultiValueConverter
    {
        /// <summary>
        /// Creates a new instance of <see cref="DateTimeOffsetStringConverter"/>.
        /// </summary>
        public DateTimeOffsetStringConverter()
        {
            _pipeConverter = new DateTimeOffsetDateTimeConverter();
        }

        DateTimeOffsetDateTimeConverter _pipeConverter;

        /// <summary>
        /// Method executes on conversion of source to target.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than a DateTime from the pipe converter, including null, makes this
            // converter return null. The text uses App.CurrentCulture, not the binding's culture
            // argument.
            var x = _pipeConverter.Convert(values, targetType, parameter, culture) as DateTime?;
            if (x != null)
                return x.Value.ToString(App.CurrentCulture);

            return null;
        }

        /// <summary>
        /// Method executes on conversion of target to source back.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Converted value.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
