/*
 * Builds the dial pad's short English status texts for a request that failed and for a call that
 * ended, from the request type, the SIP response code, an optional reason and the time the call
 * was established.
 */
using System;
using System.Globalization;
using VCEWindows8Agent;

namespace _soldeLin.Views
{
    /// <summary>
    /// The dial pad's short status-line messages about failed requests and ended calls.
    /// </summary>
    internal static class Messages
    {
        /// <summary>
        /// "Transfer failed: busy" from the request type (VCERequestType) and the SIP response
        /// code; a reason, when given, is added in brackets.
        /// </summary>
        public static string GetMessageForFailedRequest(int type, int code, string reason)
        {
            // Any int is accepted and cast; types without a name fall to "Request". For example,
            // type REQ_TRANSFER, code 486 and reason "User busy" give "Transfer failed: busy (User
            // busy)", while an unnamed type with code 499 gives "Request failed: error 499".
            string message = RequestName((VCERequestType)type) + " failed: " + CodeText(code);
            if (!String.IsNullOrEmpty(reason))
                message += " (" + reason + ")";
            return message;
        }

        /// <summary>
        /// "Call ended" with the time since the call was established, when it was.
        /// </summary>
        public static string GetMessageForEndedCall(DateTime establishedTime)
        {
            // DateTime.MinValue stands for a call that was never established, so no duration is
            // shown.
            if (establishedTime == DateTime.MinValue)
                return "Call ended";

            var duration = DateTime.Now - establishedTime;
            // A clock set back during the call would make the difference negative, so it is
            // clamped to zero.
            if (duration < TimeSpan.Zero)
                duration = TimeSpan.Zero;
            // Hours come from TotalHours, so a call longer than a day keeps counting: 26 h 5 min 7
            // s gives "Call ended (26:05:07)". Minutes and seconds are padded to two digits.
            return String.Format(CultureInfo.InvariantCulture, "Call ended ({0}:{1:00}:{2:00})", (int)duration.TotalHours, duration.Minutes, duration.Seconds);
        }

        private static string RequestName(VCERequestType type)
        {
            switch (type)
            {
                case VCERequestType.REQ_MAKE_CALL: return "Call";
                case VCERequestType.REQ_HOLD: return "Hold";
                case VCERequestType.REQ_RETRIEVE: return "Resume";
                case VCERequestType.REQ_TRANSFER: return "Transfer";
                case VCERequestType.REQ_DROP: return "Hang up";
                case VCERequestType.REQ_ANSWER: return "Answer";
                case VCERequestType.REQ_DIVERT: return "Divert";
                // Both recording requests share one name, so a failed start and a failed stop both
                // read "Recording failed".
                case VCERequestType.REQ_START_RECORD:
                case VCERequestType.REQ_STOP_RECORD: return "Recording";
                case VCERequestType.REQ_SEND_SMS: return "Message";
                case VCERequestType.REQ_SEND_DTMF: return "DTMF";
                default: return "Request";
            }
        }

        private static string CodeText(int code)
        {
            switch (code)
            {
                case 403: return "forbidden";
                case 404: return "number not found";
                case 408: return "no answer";
                case 480: return "not available";
                case 486: return "busy";
                case 487: return "cancelled";
                case 488: return "media not supported";
                case 503: return "service unavailable";
                case 603: return "declined";
                // A code without a text shows its number, formatted with the invariant culture.
                default: return "error " + code.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
