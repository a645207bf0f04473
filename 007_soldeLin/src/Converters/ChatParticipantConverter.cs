/*
 * Turns a user presence record into a chat participant's displayed name, in a short or long form
 * chosen by the binding parameter. The two static helpers hold the naming rules and can be called
 * directly. Convert only picks which one to use.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using _soldeLin.ViewModel;

namespace _soldeLin.Converters
{
    internal class ChatParticipantConverter : IValueConverter
    {
        public static string GetShortParticipantName(UserPresenceInfo user)
        {
            // SIP participants are named by CallGuid.GetDisplayName from their extension number,
            // and the display-name rules below are skipped.
            if (user.IsSipParticipant)
            {
                return CallGuid.GetDisplayName(user.ExtensionNumber);
            }

            if (string.IsNullOrEmpty(user.DisplayName))
            {
                return user.DisplayExtensionPath;
            }
            else
            {
                return user.DisplayName;
            }
        }

        public static string GetLongParticipantName(UserPresenceInfo user)
        {
            if (user.IsSipParticipant)
            {
                return CallGuid.GetDisplayName(user.ExtensionNumber);
            }

            // With no display name, the extension path is used. With a name but no extension
            // number, only the name is used. Otherwise both are shown, so name "Sales" and path
            // "201" give "Sales (201)".
            if (string.IsNullOrEmpty(user.DisplayName))
            {
                return user.DisplayExtensionPath;
            }
            else if (string.IsNullOrEmpty(user.ExtensionNumber))
            {
                return user.DisplayName;
            }
            else
            {
                return user.DisplayName + " (" + user.DisplayExtensionPath + ")";
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing or non-ChatConverterType parameter means Long. A null or
            // non-UserPresenceInfo value gives an empty string.
            var typeParameter = (parameter as ChatConverterType?) ?? ChatConverterType.Long;

            var user = value as UserPresenceInfo;
            if (user == null)
            {
                return string.Empty;
            }

            switch (typeParameter)
            {
                case ChatConverterType.Short:
                    return GetShortParticipantName(user);
                case ChatConverterType.Long:
                    return GetLongParticipantName(user);
                default:
                    return GetShortParticipantName(user);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
