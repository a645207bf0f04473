/*
 * Maps a duration in minutes to the shortest offered override period at or above it. The periods
 * are kept in ascending order, each named by the resource key of its display text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace _soldeLin.Helpers
{
    internal static class OverrideStatusHelper
    {
        private static readonly SortedDictionary<int, string> OverrideStatusList = new SortedDictionary<int, string>
            {
                {15, "OverrideProfile15min"},
                {30, "OverrideProfile30min"},
                {60, "OverrideProfile1hour"},
                {120, "OverrideProfile2hours"},
                {12*60, "OverrideProfile12hours"},
                {24*60, "OverrideProfile1day"},
                {2*24*60, "OverrideProfile2days"},
                {7*24*60, "OverrideProfile1week"}
            };

        public static readonly string NoOverride = "0";

        /// <summary>
        /// Takes the first key not below time, so 45 rounds up to 60 and zero or negative values
        /// give 15. Above the largest key, FirstOrDefault yields a default pair with key 0, which
        /// is replaced by the last entry, so 20000 gives 10080.
        /// </summary>
        private static KeyValuePair<int, string> GetClosePair(int time)
        {
            var best = OverrideStatusList
                .FirstOrDefault(x => time <= x.Key);

            if (best.Key == 0)
                best = OverrideStatusList.Last();

            return best;
        }

        public static string GetCloseTimeTranslation(int time)
        {
            var pair = GetClosePair(time);
            return Application.Current.TryFindResource(pair.Value).ToString();
        }

        public static int GetCloseTimeOrDefault(string value)
        {
            int intValue;
            // Empty or non-numeric input gives the shortest period, 15.
            if (string.IsNullOrEmpty(value) || !int.TryParse(value, out intValue))
            {
                return OverrideStatusList.Keys.First();
            }

            var pair = GetClosePair(intValue);
            return pair.Key;
        }
    }
}
