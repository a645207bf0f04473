using System.Text.RegularExpressions;

namespace _soldeLin.Converters
{
    /// <summary>
    /// E-mail address text: tells whether a string is a usable address (one '@', no spaces, a dot
    /// in the domain), as the menus, participant lists and the CSV import need before offering or
    /// keeping an address.
    /// </summary>
    public class EmailStringConverter
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

        public static bool IsValidEmail(string text)
        {
            return !string.IsNullOrWhiteSpace(text) && EmailPattern.IsMatch(text.Trim());
        }
    }
}
