using System.Text.RegularExpressions;

namespace _soldeLin.Converters
{
    /// <summary>
    /// Tells whether a text is an e-mail address: one '@' with a name before it and a dotted
    /// domain after it, no spaces.
    /// </summary>
    public static class EmailStringConverter
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$", RegexOptions.Compiled);

        public static bool IsValidEmail(string text)
        {
            return !string.IsNullOrEmpty(text) && EmailPattern.IsMatch(text.Trim());
        }
    }
}
