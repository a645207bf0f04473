/*
 * Scores how well a search text matches a phone book contact, OR-ing flag values together across
 * the contact's fields. Name, company, email and the other text fields are compared with the raw
 * text. Number fields are compared with a digits-only form supplied by the caller. Both use
 * whatever comparison the caller passes in.
 */
using System;
using _soldeLin.ViewModel;

namespace _soldeLin.Helpers
{
    internal class ContactsFilter
    {
        /// <summary>
        /// Uses an invariant, case-insensitive search. For value "Anna Smith", text "ann" is found
        /// at index 0 and gives DirectHit|StartsWith; text "smi" is at index 5 and gives Contains;
        /// text that is absent, or an empty value, gives None.
        /// </summary>
        public static PhoneBookContact.MetricMask CalculateMetric(string value, string text)
        {
            if (!string.IsNullOrEmpty(value))
            {
                int idx = value.IndexOf(text, StringComparison.InvariantCultureIgnoreCase);
                if (idx == 0)
                {
                    return PhoneBookContact.MetricMask.DirectHit | PhoneBookContact.MetricMask.StartsWith; //3
                }
                else if (idx > 0)
                {
                    return PhoneBookContact.MetricMask.Contains;
                }
            }

            return PhoneBookContact.MetricMask.None;
        }

        public static PhoneBookContact.MetricMask GetMetricForPhonebookContact(PhoneBookContact x, string text,
            string sanitizedText, Func<string, string, PhoneBookContact.MetricMask> pred)
        {
            string[] listStrings1 = new[]
                {
                    x.FullName, x.FullNameReverse,
                    x.CompanyName, x.Email, x.Other,
                    x.BusinessFax, x.HomeFax, x.Pager
                };

            string[] listStrings2 = new[]
                {
                    x.SanitizedNumber, x.ExtensionNumber, x.SanitizedMobile2,
                    x.SanitizedHome, x.SanitizedHome2,
                    x.SanitizedBusiness, x.SanitizedBusiness2
                };

            PhoneBookContact.MetricMask mask = PhoneBookContact.MetricMask.None;
            // An empty search returns None instead of letting every field match.
            if (string.IsNullOrEmpty(text))
                return mask;

            foreach (string val in listStrings1)
            {
                mask |= pred(val, text);
            }

            // Text with no digits leaves sanitizedText empty, which would match every number.
            if (!string.IsNullOrEmpty(sanitizedText))
            {
                foreach (string val in listStrings2)
                {
                    mask |= pred(val, sanitizedText);
                }
            }
            return mask;
        }
    }
}
