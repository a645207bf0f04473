/*
 * Turns a CallHistory entry into the text shown for it: the other party's number, a space, then
 * the display name. Missed and received calls show LastCallerId and outgoing calls show
 * LastDialledNumber. A value that isn't a CallHistory, or another call type, gives an empty
 * string.
 */
using System;
using System.Windows.Data;
using _soldeLin.Model;
using _soldeLin.Helpers;

namespace _soldeLin.Converters
{
    public class CallHistoryNumberConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CallHistory callHistory = value as CallHistory;
            if (callHistory != null)
            {
                // A null name becomes empty, so a nameless entry reads as the number plus one
                // trailing space, e.g. "101 ".
                string displayName = string.IsNullOrEmpty(callHistory.DisplayName) ? string.Empty : callHistory.DisplayName;
               
                switch (callHistory.CallType)
                {
                    case CallHistoryType.Missed:
                        return callHistory.LastCallerId + " " + displayName;
                    case CallHistoryType.Outgoing:
                        return callHistory.LastDialledNumber + " " + displayName;
                    case CallHistoryType.Receieved:
                        return callHistory.LastCallerId + " " + displayName;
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
