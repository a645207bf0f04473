/*
 * Scores how well a search text matches a conference participant, as a bit mask. CalculateMetric
 * compares one value with the text case-insensitively. Each GetMetric method applies a supplied
 * comparison of that shape to a fixed list of the participant's fields and ORs the results, so one
 * matching field is enough. The ad hoc list also checks Mobile2, Home, Home2, Business and
 * Business2, which the schedule and phone book lists leave out.
 */
namespace _soldeLin.Helpers
{
    using System;
    using _soldeLin.ViewModel;

    public class AdHocConferenceFilter
    {
        public static ConferenceParticipantInfo.MetricMask CalculateMetric(string value, string text)
        {
            // A null or empty value or search text never matches. Null fields from the participant
            // lists below are therefore harmless when this method is the predicate.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(text))
                return ConferenceParticipantInfo.MetricMask.None;

            text = text.ToLower();
            // Both sides are lowered, so the match ignores case. For example, value "Smith" with
            // text "SM" gives pos 0, and text "it" gives pos 2.
            int pos = value.ToLower().IndexOf(text);

            // A match at position 0 sets both Starts and Contains, so callers testing either flag
            // see prefix matches too.
            if (pos == 0)
                return ConferenceParticipantInfo.MetricMask.Starts | ConferenceParticipantInfo.MetricMask.Contains;

            if (pos > 0)
                return ConferenceParticipantInfo.MetricMask.Contains;

            return ConferenceParticipantInfo.MetricMask.None;
        }

        public static ConferenceParticipantInfo.MetricMask GetMetricForAdHocConferenceContact(
            ConferenceParticipantInfo x, string text, Func<string, string, ConferenceParticipantInfo.MetricMask> pred)
        {
            string[] strings =
            {
                x.FullName, 
                x.FullNameReverse,
                x.FirstName,
                x.LastName,
                x.Number,
                x.ExtensionNumber,
                x.Company,
                x.Mobile2,
                x.Home,
                x.Home2,
                x.Business,
                x.Business2,
                x.Email,
            };

            ConferenceParticipantInfo.MetricMask result = ConferenceParticipantInfo.MetricMask.None;

            // The masks are ORed, so results only accumulate. A participant whose last name starts
            // with the text and whose email merely contains it gets Starts|Contains.
            foreach (var q in strings)
                result = result | pred(q, text);

            return result;
        }

        public static ConferenceParticipantInfo.MetricMask GetMetricForScheduleConferenceContact(ConferenceParticipantInfo x, string text, Func<string, string, ConferenceParticipantInfo.MetricMask> pred)
        {
            string[] strings =
            {
                x.FullName, 
                x.FullNameReverse,
                x.FirstName,
                x.LastName,
                x.Number,
                x.ExtensionNumber,
                x.Company,
                x.Email
            };

            ConferenceParticipantInfo.MetricMask result = ConferenceParticipantInfo.MetricMask.None;

            // Same field-wise OR as the ad hoc variant, over the shorter field list.
            foreach (var q in strings)
                result = result | pred(q, text);

            return result;
        }

        public static ConferenceParticipantInfo.MetricMask GetMetricForPhoneBookConferenceContact(ConferenceParticipantInfo x, string text, Func<string, string, ConferenceParticipantInfo.MetricMask> pred)
        {
            string[] strings =
            {
                x.FullName, 
                x.FullNameReverse,
                x.FirstName,
                x.LastName,
                x.Number,
                x.ExtensionNumber,
                x.Company,
                x.Email
            };

            ConferenceParticipantInfo.MetricMask result = ConferenceParticipantInfo.MetricMask.None;

            // The field list and logic are identical to the schedule variant.
            foreach (var q in strings)
                result = result | pred(q, text);

            return result;
        }
    }
}
