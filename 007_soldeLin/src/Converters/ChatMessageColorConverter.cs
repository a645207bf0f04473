/*
 * Picks the brush for a chat message by comparing the message's numbers with the signed-in user's
 * extension number from DialPadOperationsVM. Without a bridge number the sender decides the
 * colour; with one, the recipient decides. The conversion works in one direction only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using MyPhone.Notifications;
using System.Windows.Media;
using _soldeLin.ViewModel;

namespace _soldeLin.Converters
{
    public class ChatMessageColorConverter : IValueConverter
    {     
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var msg = value as ChatMessage;
            // Falls through to white when the bound value is not a ChatMessage or no user profile
            // is loaded yet.
            if (msg != null && DialPadOperationsVM.Instance.CurrentUserProfileInfo != null)
            {
                // Each pair of branches tests a comparison and its negation, so once the guard
                // passes one of the four always returns. Example: with own extension 101, an
                // unbridged message from 102 gets the accent brush and one from 101 gets the
                // alternate brush.
                if (msg.SenderBridgeNumber == null && msg.SenderNumber != DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber)
                    return MainGlobalOperationsVM.Instance.CommonAccentBrush;
                else if (msg.SenderBridgeNumber == null && msg.SenderNumber == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber)
                    return MainGlobalOperationsVM.Instance.AlternateColorBrush;
                else if (msg.SenderBridgeNumber != null && msg.Recipient.ExtNumber == DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber)
                    return MainGlobalOperationsVM.Instance.CommonAccentBrush;
                else if (msg.SenderBridgeNumber != null && msg.Recipient.ExtNumber != DialPadOperationsVM.Instance.CurrentUserProfileInfo.ExtensionNumber)
                    return MainGlobalOperationsVM.Instance.AlternateColorBrush;
            }
            // A new brush is created on every call that reaches this line.
            return new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Throws for any reverse conversion, so bindings that use this converter must not be
        /// two-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
