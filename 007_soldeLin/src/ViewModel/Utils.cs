namespace _soldeLin.ViewModel
{
    /// <summary>
    /// Number helpers shared by the phone book and the external contacts.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Drops the formatting a number is written with (spaces, brackets, dashes, dots,
        /// slashes), so "+1 (555) 123-45" compares equal to "+155512345". Null stays null.
        /// </summary>
        public static string SanitizeNumberContact(this string number)
        {
            if (string.IsNullOrEmpty(number))
                return number;
            var sb = new System.Text.StringBuilder(number.Length);
            foreach (char c in number)
            {
                if (!char.IsWhiteSpace(c) && c != '(' && c != ')' && c != '-' && c != '.' && c != '/')
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
