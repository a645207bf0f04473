using System;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    /// <summary>
    /// Matches a voice mail's caller against search text.
    /// </summary>
    class VoicemailFilter
    {
        /// <summary>
        /// The caller's number must match at the start, case-sensitively; the caller's name may
        /// match anywhere, ignoring case. A missing field never matches.
        /// </summary>
        public static bool Accepted(IVoicemailInfo voicemail, string text)
        {
            return
                (!string.IsNullOrEmpty(voicemail.CallerID) && voicemail.CallerID.StartsWith(text)) ||
                (!string.IsNullOrEmpty(voicemail.CallerName) && voicemail.CallerName.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) != -1);
        }
    }
}
