/*
 * Converts a conference participant's status into an icon resource. Left and OtherEndHangup map to
 * the green contact image, and dropped, timed out, network error, missed and detached map to the
 * drop image. Null or any other status yields an empty string instead of an image. ConvertBack
 * always returns null, so the binding only works one way.
 */
using MyPhone.Notifications;
using System;
using System.Windows;

namespace _soldeLin.Converters
{
    public class PrivateConferenceParticipantStatusIconConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // The value is unboxed to ConferenceParticipantStatus only after this null check.
            if (value != null)
            {
                var status = (ConferenceParticipantStatus)value;

                switch (status)
                {
                    case ConferenceParticipantStatus.UserDropped:
                        return Application.Current.TryFindResource("imgConferenceContactDrop");
                    // Left and OtherEndHangup share the green image, so both endings look the same
                    // in the list.
                    case ConferenceParticipantStatus.Left:
                        return Application.Current.TryFindResource("imgConferenceContactGreen");
                    case ConferenceParticipantStatus.OtherEndHangup:
                        return Application.Current.TryFindResource("imgConferenceContactGreen");
                    case ConferenceParticipantStatus.TimeOut:
                        return Application.Current.TryFindResource("imgConferenceContactDrop");
                    case ConferenceParticipantStatus.NetworkError:
                        return Application.Current.TryFindResource("imgConferenceContactDrop");
                    case ConferenceParticipantStatus.Missed:
                        return Application.Current.TryFindResource("imgConferenceContactDrop");
                    case ConferenceParticipantStatus.Detached:
                        return Application.Current.TryFindResource("imgConferenceContactDrop");
                    default:
                        // Statuses not listed here, such as an active participant, fall through to
                        // an empty string.
                        return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
