/*
 * Treats two participants as the same when their email addresses match ignoring case, for use in
 * hashed collections and equality lookups.
 */
using System;
using System.Collections.Generic;

namespace _soldeLin.ViewModel.WebMeeting
{
    internal class WebMeetingParticipantInfoComparer : IEqualityComparer<IWebMeetingParticipantInfo>
    {
        #region IEqualityComparer<IWebMeetingParticipant> Members

        public bool Equals(IWebMeetingParticipantInfo x, IWebMeetingParticipantInfo y)
        {
            // Comparison and hash both use current-culture case-insensitive rules, so emails that
            // compare equal hash alike.
            return string.Compare(x.Email, y.Email, true) == 0;
        }

        public int GetHashCode(IWebMeetingParticipantInfo x)
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(x.Email);
        }

        #endregion
    }
}
