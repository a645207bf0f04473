/*
 * Maps a call-history record type to its list icon, fetching the ImageSource from application
 * resources by key.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using _soldeLin.Helpers;

namespace _soldeLin.Converters
{
    public class CallHistoryRecordIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a CallHistoryType because it is unboxed directly. Missed,
            // Receieved and Outgoing each have their own icon, and every other value shows the
            // generic call-history icon.
            switch ((CallHistoryType) value)
            {
                case CallHistoryType.Missed:
                    // TryFindResource yields null for an absent key, so the binding then gets no
                    // image.
                    return (ImageSource)Application.Current.TryFindResource("imgCalls_Missed");
                case CallHistoryType.Receieved:
                    return (ImageSource)Application.Current.TryFindResource("imgCalls_Received");
                case CallHistoryType.Outgoing:
                    return (ImageSource)Application.Current.TryFindResource("imgCalls_Outgoing");
                default:
                    return (ImageSource)Application.Current.TryFindResource("imgCallHistoryIcon");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
