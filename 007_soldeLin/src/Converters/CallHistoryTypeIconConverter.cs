/*
 * Maps a CallHistoryType to its icon, looked up by resource key in the application resources, with
 * one key each for missed, outgoing and received calls. A key that isn't found, or any other call
 * type, gives null, and ConvertBack returns null.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using _soldeLin.Helpers;
using System.Windows;
using _soldeLin.Model;

namespace _soldeLin.Converters
{
    public class CallHistoryTypeIconConverter : IValueConverter
    {
        #region IValueConverter Members
         
        //converting from call history type to the image
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed directly, so the binding must supply a CallHistoryType.
            CallHistoryType callType = (CallHistoryType)value;

            switch (callType)
            {
                case CallHistoryType.Missed:
                    return (ImageSource)Application.Current.TryFindResource("imgMissedCall");
                case CallHistoryType.Outgoing:
                    return (ImageSource)Application.Current.TryFindResource("imgOutboundCall");
                case CallHistoryType.Receieved:
                    return (ImageSource)Application.Current.TryFindResource("imgIncomingCall");
            }


            return null;
            
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
