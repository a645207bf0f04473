/*
 * Converts a phone book contact type into the matching image resource, looked up by key in the
 * application's resources. Unrecognised types produce null, and ConvertBack always returns null,
 * so the binding only works one way.
 */
using MyPhone.Notifications;
using System;
using System.Windows;
using System.Windows.Data;

namespace _soldeLin.Converters
{
    public class PhoneBookContactTypeIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var contactType = (ContactType)value;
            switch (contactType)
            {
                case ContactType.CompanyPhonebook:
                    // TryFindResource returns null rather than throwing when the key is missing,
                    // so a missing image leaves the target empty.
                    return Application.Current.TryFindResource("imgCompanyContacts");
                case ContactType.LocalUser:
                    return Application.Current.TryFindResource("imgLocalUserContacts");
                case ContactType.PersonalPhonebook:
                    return Application.Current.TryFindResource("imgPersonalContacts");
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
