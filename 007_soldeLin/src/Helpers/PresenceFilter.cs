/*
 * Decides whether a user's presence entry matches a search text. It tests several fields in turn
 * and accepts on the first match. A null or empty field never matches.
 */
using System;
using _soldeLin.ViewModel;
using _soldeLin.MyPhoneClient.Presence;

namespace _soldeLin.Helpers
{
    class PresenceFilter
    {
        static bool StartsWith(string text, string criteria)
        {
            return !string.IsNullOrEmpty(text) && text.StartsWith(criteria);
        }

        static bool Contains(string text, string criteria)
        {
            return !string.IsNullOrEmpty(text) && text.Contains(criteria);
        }

        static bool StartsWith(string text, string criteria, StringComparison comparisonType)
        {
            return !string.IsNullOrEmpty(text) && text.StartsWith(criteria, comparisonType);
        }

        static int IndexOf(string text, string criteria, StringComparison comparisonType)
        {
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }
            return text.IndexOf(criteria, comparisonType);
        }
        
        /// <summary>
        /// The prefixed extension uses a case-sensitive, current-culture prefix test. Names and the
        /// group use invariant, case-insensitive prefix tests. The mobile number may contain the
        /// text anywhere, case-sensitively, and the status anywhere, ignoring case. An empty Text
        /// accepts any entry with a non-empty field among these.
        /// </summary>
        public static bool Accepted(UserPresenceInfo userPresenceInfo, string Text)
        {
            return
                StartsWith(UserPresenceInfoExtensions.GetPrefix(userPresenceInfo) + userPresenceInfo.ExtensionNumber, Text) ||
                StartsWith(userPresenceInfo.FullName, Text, StringComparison.InvariantCultureIgnoreCase) ||
                StartsWith(userPresenceInfo.FullNameRev, Text, StringComparison.InvariantCultureIgnoreCase) ||
                StartsWith(userPresenceInfo.GroupName, Text, StringComparison.InvariantCultureIgnoreCase) ||
                Contains(userPresenceInfo.MobileNumber, Text) ||
                IndexOf(userPresenceInfo.Profile.Status, Text, StringComparison.InvariantCultureIgnoreCase) != -1;
        }
    }
}
