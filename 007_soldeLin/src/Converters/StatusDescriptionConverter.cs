/*
 * Produces the label for a user profile status. The status name is matched, ignoring case, against
 * five known names. For a match, the user's CustomName is shown when it is not empty, and a fixed
 * English label otherwise. Any other name, or a value that isn't a UserProfileStatus, gives an
 * empty string.
 */
using System;
using System.Windows.Data;
using _soldeLin.Model;
using MyPhonePlugins;

namespace _soldeLin.Converters
{
    public class StatusDescriptionConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            UserProfileStatus status = value as UserProfileStatus;
            if (status != null)
            {
                // For example, Name "AWAY" with an empty CustomName gives "Away", and with
                // CustomName "Lunch" gives "Lunch".
                switch (status.Name.ToLower())
                {
                    case "available":
                        return string.IsNullOrEmpty(status.CustomName) ? "Available" : status.CustomName;
                    case "away":
                        return string.IsNullOrEmpty(status.CustomName) ? "Away" : status.CustomName;
                    case "out of office":
                        return string.IsNullOrEmpty(status.CustomName) ? "Out of office" : status.CustomName;
                    case "custom 1":
                        return string.IsNullOrEmpty(status.CustomName) ? "Custom 1" : status.CustomName;
                    case "custom 2":
                        return string.IsNullOrEmpty(status.CustomName) ? "Custom 2" : status.CustomName;
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
