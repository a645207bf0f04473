using System;
using System.Text;

namespace TCX.CallTriggerCmd
{
    public static class DestinationHelper
    {
        /// <summary>
        /// Turns a number as typed or handed over in a link ("tel:+49 (30) 1234-5",
        /// "sip:100@pbx", "%2B4930123") into the dial string: the digits, '*' and '#', and a '+'
        /// only in front. Null or empty gives an empty string.
        /// </summary>
        public static string Normalize(string destination)
        {
            if (String.IsNullOrEmpty(destination))
                return String.Empty;

            // URL-encoded plus signs, as the dial pad turns them back
            string text = destination.Replace("%2b", "+").Replace("%2B", "+");

            // a sip/tel link: the scheme goes, and the host and parameters after the user part
            int colon = text.IndexOf(':');
            if (colon > 0)
                text = text.Substring(colon + 1);
            int end = text.IndexOfAny(new[] { '@', ';' });
            if (end >= 0)
                text = text.Substring(0, end);

            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (Char.IsDigit(c) || c == '#' || c == '*')
                    sb.Append(c);
                else if (c == '+' && sb.Length == 0)
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
