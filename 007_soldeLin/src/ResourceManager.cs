namespace _soldeLin
{
    /// <summary>
    /// The program's language as other services need it.
    /// </summary>
    public static class ResourceManager
    {
        /// <summary>
        /// The two-letter code of the user interface's language, which the web meeting server
        /// uses for its pages and invitations.
        /// </summary>
        public static string WebMeetingCurrentLanguage
        {
            get { return App.CurrentTwoLetterISOCulture; }
        }
    }
}
