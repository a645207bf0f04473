/*
 * Formats a call duration for display and gives an empty string for anything that is not a
 * TimeSpan.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace _soldeLin.Converters
{
    /// <summary>
    /// Shows a call's running time as m:ss, or h:mm:ss from one hour on.
    /// </summary>
    public class TimeSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TimeSpan))
                return string.Empty;

            var time = (TimeSpan)value;
            // A negative span, such as one from an establishedTime later than now, is shown as
            // 0:00.
            if (time < TimeSpan.Zero)
                time = TimeSpan.Zero;
            // TotalHours is used, so days are folded into the hours: 3725 s gives 1:02:05, 59:59
            // stays m:ss, and 25 hours gives 25:00:00.
            return time.TotalHours >= 1
                ? string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds)
                : string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}", time.Minutes, time.Seconds);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
