/*
 * Formats a local extension as display text. The static Convert does the work and is also called
 * by the forwarding text builder; the binding Convert casts its value and delegates to it.
 */
using System;
using System.Collections.Generic;
using _soldeLin.ViewModel;
using System.Windows.Data;
using MyPhone.Notifications;

namespace _soldeLin.Converters
{
    internal class LocalExtensionDisplayNameConverter : IValueConverter
    {
        public static string Convert(ILocalExtensionInfo extInfo)
        {
            var extensionName = String.Empty;
            // A null extension, or a bound value that is not an ILocalExtensionInfo, gives an
            // empty string.
            if (extInfo != null)
            {
                string number = extInfo.ExtensionNumber.ToString();
                // Plain extensions put the number first, for example 100 followed by the full
                // name. Queues and conferences put the last name first and the number after it.
                switch (extInfo.Type)
                {
                    case DnType.Extension:
                        extensionName = number + " " + extInfo.FullName;
                        break;
                    case DnType.Queue:
                    case DnType.Conference:
                        extensionName = extInfo.LastName + " " + number;
                        break;
                    // Other and unknown types show only the number.
                    default:
                        extensionName = number;
                        break;
                }
            }
            return extensionName;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value as ILocalExtensionInfo);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
