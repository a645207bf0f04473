/*
 * Maps a chat status value to one of three status icons from the application resources for WPF
 * bindings. The bound value is converted to an int first, so either the enum or a plain number can
 * be bound.
 */
using System;
using System.Windows;
using System.Windows.Media;
using MyPhone.Notifications;

namespace _soldeLin.Converters
{
    public class ChatStatusIconConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ImageSource imgSource;

            // Convert.ToInt32 turns a null value into 0, so null is matched like a status whose
            // numeric value is 0; a value it cannot convert throws.
            switch (System.Convert.ToInt32(value))
            {
                case ((int)ChatStatusType.Online):
                    imgSource = (ImageSource)App.Current.TryFindResource("imgChatOnline");
                    break;
                case ((int)ChatStatusType.DoNotDisturb):
                    imgSource = (ImageSource)App.Current.TryFindResource("imgChatBusy");
                    break;
                case ((int)ChatStatusType.Offline):
                    imgSource = (ImageSource)App.Current.TryFindResource("imgChatOffline");
                    break;
                // Any unknown status shows the online icon, the same as Online.
                default:
                    imgSource = (ImageSource)App.Current.TryFindResource("imgChatOnline");
                    break;
            }

            return imgSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
