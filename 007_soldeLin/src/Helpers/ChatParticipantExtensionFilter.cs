namespace _soldeLin.Helpers
{
    using System;
    using _soldeLin.ViewModel;

    /// <summary>
    /// Gives a search text a match score against an extension offered as a chat participant:
    /// Starts when a field begins with the text, Contains when it holds it elsewhere.
    /// </summary>
    public static class ChatParticipantExtensionFilter
    {
        /// <summary>
        /// The match ignores case. A null or empty value or search text gives None.
        /// </summary>
        public static MetricMask CalculateMetric(string value, string text)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(text))
                return MetricMask.None;

            int pos = value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase);

            if (pos == 0)
                return MetricMask.Starts;

            if (pos > 0)
                return MetricMask.Contains;

            return MetricMask.None;
        }

        /// <summary>
        /// The best score over the extension's names and numbers.
        /// </summary>
        public static MetricMask GetMetricForLocalExtension(ILocalExtensionInfo x, string text, Func<string, string, MetricMask> pred)
        {
            string[] strings =
            {
                x.DisplayName,
                x.FullName,
                x.FullNameRev,
                x.FirstName,
                x.LastName,
                x.ExtensionNumber,
                x.MobileNumber
            };

            MetricMask result = MetricMask.None;
            foreach (var s in strings)
            {
                var metric = pred(s, text);
                if (metric > result)
                    result = metric;
            }
            return result;
        }
    }
}
