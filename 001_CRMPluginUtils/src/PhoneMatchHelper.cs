using System;
using System.Text;

namespace CRMPluginUtils
{
    /// <summary>
    /// This class contains several different methods and algorithms
    /// that phone numbers can be compared and phone numbers cleaned 
    /// in order to be able to compare better and more easier.
    /// </summary>
    public class PhoneMatchHelper
    {
        public static string StripNonDigits(string input)
        {
            // A "skype:" prefix returns the rest unchanged, without stripping anything. A null
            // input throws.
            if (input.StartsWith("skype:",StringComparison.InvariantCultureIgnoreCase))
                return input.Substring(6);

            StringBuilder sb = new StringBuilder();

            foreach (char c in input)
            {
                // Digits plus '+', '#' and '*' are kept, so "+49 (30) 1234-5" becomes
                // "+493012345".
                if (Char.IsDigit(c) || c == '+' || c == '#' || c =='*')
                    sb.Append(c);
            }

            return sb.ToString();
        }

        private static bool telephoneMatches(string contactNumber, string telephone, int maxCompareLength)
        {
            // make sure requested length is at least 5
            if (maxCompareLength < 5)
                maxCompareLength = 5;

            if (String.IsNullOrEmpty(telephone))
                return false;

            // if company tel number is maxCompareLength or less chars, the contactNumber should be the same
            // otherwise, if it ends with the telephone, it's a match.
            if (telephone.Length <= maxCompareLength)
                return contactNumber == telephone;
            else if (contactNumber.Length <= maxCompareLength)
                return contactNumber == telephone;
            else
                return contactNumber.EndsWith(telephone.Substring(telephone.Length - maxCompareLength));
        }

        public static bool TelephoneMatches(string contactNumber, string telephone, bool exactMatch, int maxCompareLength)
        {
            if (String.IsNullOrEmpty(telephone))
                return false;

            bool match = false;

            if (exactMatch)
                match = contactNumber == telephone;
            else
                match = telephone.Equals("skype:" + contactNumber, StringComparison.InvariantCultureIgnoreCase) ||
                    telephoneMatches(StripNonDigits(contactNumber), StripNonDigits(telephone), maxCompareLength);

            return match;
        }
    }
}
