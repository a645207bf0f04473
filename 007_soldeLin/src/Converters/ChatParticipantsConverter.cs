/*
 * Builds the text label for a chat from its participant collection for WPF bindings. Convert casts
 * the bound value and the converter parameter and passes both to GetChatExtensionNames. That
 * method drops the current user, joins the remaining names with commas in long or short form, and
 * puts a localized prefix in front for the Long type. The static method can also be called
 * directly from code.
 */
using System;
using System.Linq;
using _soldeLin.Collections;
using _soldeLin.ViewModel;
using System.Windows.Data;

namespace _soldeLin.Converters
{
    public class ChatParticipantsConverter : IValueConverter
    {
        public static string GetChatExtensionNames(ValueObservableCollection<UserPresenceInfo> participants, ChatConverterType type)
        {
            var extensionNames = String.Empty;
            if (participants != null)
            {
                // The query is deferred and runs only when string.Join enumerates it. The current
                // user is left out, so a chat with one other person shows just that person.
                var users = from user in participants
                            where !ChatMessagesVM.IsMyUserPresence(user)
                            select user;

                // Long and Title both list full participant names; Short lists short names. Any
                // other type leaves the label empty.
                switch (type)
                {
                    case ChatConverterType.Long:
                    case ChatConverterType.Title:
                        extensionNames = string.Join(", ", users.Select(user => ChatParticipantConverter.GetLongParticipantName(user)));
                        break;
                    case ChatConverterType.Short:
                        extensionNames = string.Join(", ", users.Select(user => ChatParticipantConverter.GetShortParticipantName(user)));
                        break;
                }
            }

            if (type == ChatConverterType.Long)
            {
                // This runs even when participants is null, so Long then yields the prefix
                // followed by a space and nothing after it.
                extensionNames = App.Current.TryFindResource("ChatWith") + " " + extensionNames;
            }

            return extensionNames;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ValueObservableCollection<UserPresenceInfo> participants = value as ValueObservableCollection<UserPresenceInfo>;

            // A missing or non-enum parameter falls back to Title, giving a plain comma-separated
            // list with no prefix.
            return GetChatExtensionNames(participants, (parameter as ChatConverterType?) ?? ChatConverterType.Title);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
