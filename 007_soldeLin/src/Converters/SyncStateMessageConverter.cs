/*
 * Turns a sync state message into status text. Known message types map to localized resources,
 * Other passes through the message's AdditionalInfo, and anything else gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using _soldeLin.ExternalContacts;

namespace _soldeLin.Converters
{
    public class SyncStateMessageConverter : IValueConverter
    {
        public object Convert ( object value, Type targetType, object parameter, CultureInfo culture )
        {
            // A null or non-SyncStateMessage value returns an empty string instead of throwing.
            var state = value as SyncStateMessage;
            if (state == null)
            {
                return string.Empty;
            }
            switch (state.MsgType)
            {
                case SyncMessageType.Enabled:
                    // TryFindResource returns the resource object itself, or null if the key is
                    // absent, so the target receives whatever type the resource holds.
                    return Application.Current.TryFindResource("SyncEnabled");
                case SyncMessageType.Disabled:
                    return Application.Current.TryFindResource("SyncDisabled");
                case SyncMessageType.WaitAuthority:
                    return Application.Current.TryFindResource("SyncWaitAuthority");
                case SyncMessageType.Running:
                    return Application.Current.TryFindResource("SyncRunning");
                case SyncMessageType.Succeed:
                    return Application.Current.TryFindResource("SyncSucceed");
                case SyncMessageType.Cancelled:
                    return Application.Current.TryFindResource("SyncCancelled");
                case SyncMessageType.Other:
                    // For Other, the text comes from the message itself rather than from
                    // resources.
                    return state.AdditionalInfo;
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack ( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }
}
