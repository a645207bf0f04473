/*
 * Builds display text for two kinds of binding. CallHistoryTypeToolTipConverter joins a localized
 * call-type label from the application resources with a start time whose format depends on how
 * long ago the call was. GetTimeString supplies the 12-hour clock part of that time.
 * ConnectionStateConverter maps a LocalConnectionState to a localized label from the same
 * resources. Both give an empty string for a null value, and null from ConvertBack.
 */
using System;
using System.Linq;
using System.Windows.Data;
using _soldeLin.Model;
using System.Windows;
using _soldeLin.Helpers;
using System.Threading;
using System.Globalization;

namespace _soldeLin.Converters
{
    public class CallHistoryTypeToolTipConverter : IValueConverter
    {

        #region IValueConverter Members
        //converting from callhistory to the string -> call type + time
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string val = string.Empty;
            CallHistory callHistory = value as CallHistory;
            if (callHistory != null)
            {
                string callTypeString = string.Empty;
                string dateTimeString = string.Empty;  //Aug 4
                CallHistoryType callType = callHistory.CallType;
                switch (callType)
                {
                    case CallHistoryType.Missed:
                        callTypeString = Application.Current.TryFindResource("MissedCall").ToString();
                        break;
                    case CallHistoryType.Outgoing:
                        callTypeString = Application.Current.TryFindResource("OutboundCall").ToString();
                        break;
                    case CallHistoryType.Receieved:
                        callTypeString = Application.Current.TryFindResource("ReceivedCall").ToString();
                        break;
                }

                //time
                DateTime dt = callHistory.StartTime.ToLocalTime();
                // StartTime was converted to local time above so that it is compared with
                // DateTime.Now on the same clock.
                DateTime now = DateTime.Now;
                // A call on the same calendar day shows only the time, e.g. "9:05 am".
                if ((dt.Year == now.Year) && (dt.Month == now.Month) && (dt.Day == now.Day))
                {
                    dateTimeString = GetTimeString(dt);
                }
                else
                {
                    // TimeSpan.Days counts whole days and drops the remainder, so a call 7 days
                    // and 23 hours ago still shows a weekday. For example, now is Wednesday 10:00
                    // and the call was on the Tuesday eight days earlier at 11:00: the gap is 7
                    // days 23 hours, Days is 7, and the text is "Tue 11:00 am".
                    if ((now - dt).Days <= 7)
                    {
                        // The weekday name comes from the current culture and is cut to its first
                        // three characters.
                        dateTimeString = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)dt.DayOfWeek].Substring(0, 3) + " " + GetTimeString(dt);
                    }
                    else
                    {
                        // Older calls use the culture's short date pattern "d", followed by the
                        // time.
                        dateTimeString = dt.ToString("d", Thread.CurrentThread.CurrentCulture) + " " + GetTimeString(dt);
                    }
                }

                val = callTypeString + " " + dateTimeString;

            }

            return val;
        }

        /// <summary>
        /// Formats the time on a 12-hour clock with an am/pm suffix, whatever the culture, and pads
        /// minutes to two digits but not hours: 13:05 gives "1:05 pm", 12:30 gives "12:30 pm" and
        /// 0:07 gives "12:07 am".
        /// </summary>
        private string GetTimeString(DateTime dt)
        {
            string time = string.Empty;

            if (dt.Hour >= 12)
            {
                int hr = dt.Hour > 12 ? dt.Hour - 12 : dt.Hour;
                time = hr.ToString() + ":" + (dt.Minute < 10 ? "0" + dt.Minute.ToString() : dt.Minute.ToString()) + " pm";
            }
            else
            {
                int hr = dt.Hour == 0 ? 12 : dt.Hour;
                time = hr.ToString() + ":" + (dt.Minute < 10 ? "0" + dt.Minute.ToString() : dt.Minute.ToString()) + " am";
            }

            return time;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// UnknownState, and any state not listed below, gives an empty string; every other listed
    /// state looks up its own resource key.
    /// </summary>
    public class ConnectionStateConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                MyPhone.Notifications.LocalConnectionState lcs = (MyPhone.Notifications.LocalConnectionState)value;

                switch (lcs)
                {
                    case MyPhone.Notifications.LocalConnectionState.Connected:
                        return Application.Current.TryFindResource("Connected").ToString();
                    case MyPhone.Notifications.LocalConnectionState.Dialing:
                        return Application.Current.TryFindResource("Dialing").ToString();
                    case MyPhone.Notifications.LocalConnectionState.Ringing:
                        return Application.Current.TryFindResource("Ringing").ToString();
                    case MyPhone.Notifications.LocalConnectionState.TryingToTransfer:
                        return Application.Current.TryFindResource("TryingToTransfer").ToString();
                    case MyPhone.Notifications.LocalConnectionState.UnknownState:
                        return string.Empty;
                    case MyPhone.Notifications.LocalConnectionState.WaitingForNewParty:
                        return Application.Current.TryFindResource("WaitingForOtherParty").ToString();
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
