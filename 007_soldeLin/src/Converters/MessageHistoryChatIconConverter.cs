/*
 * Picks the icon for a message-history entry from its participants. Several participants get a
 * group icon; a single participant gets a colored message icon chosen by that participant's chat
 * status.
 */
using System;
using System.Windows.Data;
using System.Collections.ObjectModel;
using _soldeLin.ViewModel;
using System.Windows;
using MyPhone.Notifications;

namespace _soldeLin.Converters
{
    public class MessageHistoryChatIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a Collection<UserPresenceInfo>, or an empty collection, gives
            // null.
            Collection<UserPresenceInfo> participants = value as Collection<UserPresenceInfo>;
            if (participants != null && participants.Count > 0)
            {
                // Status is not checked for groups; any count above one shows the group icon.
                if(participants.Count > 1)
                {
                    return App.Current.TryFindResource("imgGroupChat");
                }
                else if (participants[0].ChatStatus == ChatStatusType.Online)
                {
                    return App.Current.TryFindResource("imgMessageGreen");
                }
                else if (participants[0].ChatStatus == ChatStatusType.DoNotDisturb)
                {
                    return App.Current.TryFindResource("imgMessageYellow");
                }
                else if (participants[0].ChatStatus == ChatStatusType.DoNotDisturb)
                {
                    return App.Current.TryFindResource("imgMessageYellow");
                }
                else
                {
                    // Any status other than Online and DoNotDisturb, such as Offline, gets the
                    // grey icon.
                    return App.Current.TryFindResource("imgMessageGrey");
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
