/*
 * Stores a profile's video codec ids as one semicolon-joined string, reads them back with a
 * two-codec default, and maps ids to display names.
 */
using System.Collections.Generic;

namespace _soldeLin
{
    class VideoCodecs
    {
        private static readonly Dictionary<string, string> _codecIdToName = new Dictionary<string, string> { {"VP8/90000", "VP8"}, {"H263-1998/90000", "H263+"} };

        public static string[] GetCodecsFromProfile(AccountsData.ProfileInfoRow profileRow)
        {
            string codecsStr = profileRow.VideoCodecs.Trim();
            // An empty or whitespace-only value gets the default list; otherwise the ids come back
            // exactly as split.
            if(codecsStr.Length > 0)
            {
                string[] codecsIds = codecsStr.Split(';');
                if(codecsIds.Length > 0)
                    return codecsIds;
            }
            return new string[] { "VP8/90000", "H263-1998/90000" };
        }

        public static void SaveCodecsToProfile(AccountsData.ProfileInfoRow profile, string[] codecs)
        {
            profile.VideoCodecs = string.Join(";", codecs);
        }

        public static string GetCodecName(string codecId)
        {
            // Throws KeyNotFoundException for any id not among the two mapped entries.
            return _codecIdToName[codecId];
        }
    }
}
