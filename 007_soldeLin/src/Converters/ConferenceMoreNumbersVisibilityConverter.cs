/*
 * Shows or hides a conference participant's expand arrow by counting how many of its seven phone
 * fields are filled; the conversion only runs one way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using _soldeLin.ViewModel;

namespace _soldeLin.Converters
{
    public class ConferenceMoreNumbersVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a participant, including null, skips the count and leaves the
            // arrow visible.
            var participant = value as ConferenceParticipantInfo;
            if (participant != null)
            {
                //// count not empty fields
                //// if there is more than one not empty, we show expand arrow

                int count = 0;
                if (!string.IsNullOrEmpty(participant.ExtensionNumber)) count++;
                if (!string.IsNullOrEmpty(participant.Number)) count++;
                if (!string.IsNullOrEmpty(participant.Mobile2)) count++;
                if (!string.IsNullOrEmpty(participant.Home)) count++;
                if (!string.IsNullOrEmpty(participant.Home2)) count++;
                if (!string.IsNullOrEmpty(participant.Business)) count++;
                if (!string.IsNullOrEmpty(participant.Business2)) count++;
                // Example: Number and Mobile2 filled gives a count of 2 and Visible; only Number
                // filled gives 1 and Collapsed.
                return count > 1 ? Visibility.Visible : Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings using this converter must be one-way.
            throw new NotSupportedException();
        }

        #endregion
    }
}
