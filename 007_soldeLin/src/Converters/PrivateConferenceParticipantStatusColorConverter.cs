/*
 * Chooses a brush for a private-conference participant's status. AnsweredElsewhere and Busy give
 * red. NoState, Dialing, Failed, NoAnswer and Ringing all give the same RGB(37, 160, 218) colour.
 * A null value or a status not listed gives null, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace _soldeLin.Converters
{
    public class PrivateConferenceParticipantStatusColorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // The boxed value is unboxed straight to ConferenceParticipantStatus, so the
                // binding must supply that enum.
                MyPhone.Notifications.ConferenceParticipantStatus participantStatus = (MyPhone.Notifications.ConferenceParticipantStatus)value;
                switch (participantStatus)
                {
                    case MyPhone.Notifications.ConferenceParticipantStatus.NoState:
                        // Each call builds a new SolidColorBrush, so the brushes returned are
                        // separate objects even when they share a colour.
                        return new SolidColorBrush(Color.FromRgb((byte)37, (byte)160, (byte)218));
                    case MyPhone.Notifications.ConferenceParticipantStatus.AnsweredElsewhere:
                        return new SolidColorBrush(Colors.Red);
                    case MyPhone.Notifications.ConferenceParticipantStatus.Busy:
                        return new SolidColorBrush(Colors.Red);
                    case MyPhone.Notifications.ConferenceParticipantStatus.Dialing:
                        return new SolidColorBrush(Color.FromRgb((byte)37, (byte)160, (byte)218));
                    case MyPhone.Notifications.ConferenceParticipantStatus.Failed:
                        return new SolidColorBrush(Color.FromRgb((byte)37, (byte)160, (byte)218));
                    case MyPhone.Notifications.ConferenceParticipantStatus.NoAnswer:
                        return new SolidColorBrush(Color.FromRgb((byte)37, (byte)160, (byte)218));
                    case MyPhone.Notifications.ConferenceParticipantStatus.Ringing:
                        return new SolidColorBrush(Color.FromRgb((byte)37, (byte)160, (byte)218));
                }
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
