/*
 * Maps a dictionary of bitrate profiles, keyed by the bitrate as a string and read from JSON
 * through Newtonsoft attributes, into Bandwidth entries, and picks the default bitrate. A label
 * comes from application resources when the profile names a resource key that resolves, and
 * otherwise from the profile's plain label. Failures are logged and turned into an empty array or
 * zero instead of being thrown.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace _soldeLin.ViewModel
{
    public class BitrateProfile
    {
        [JsonProperty("label")]
        public string label;

        [JsonProperty("res")]
        public string res;

        [JsonProperty("default")]
        public bool isDefault;
    }

    public class BitrateProfiles
    {
        public static Bandwidth[] GetBitratesWithNames(Dictionary<string, BitrateProfile> profiles)
        {
            try
            {
                // Entries follow the dictionary's enumeration order. A single non-numeric key
                // makes int.Parse throw, so the whole array is dropped, not just that entry.
                return profiles.Select(p =>
                {
                    string label = null;
                    if (p.Value.res != null)
                    {
                        var res = System.Windows.Application.Current.TryFindResource(p.Value.res);
                        if (res != null)
                        {
                            label = res.ToString();
                        }
                    }
                    if (label == null)
                    {
                        label = p.Value.label;
                    }
                    var bitrate = p.Key;
                    return new Bandwidth(int.Parse(bitrate), label);
                }).ToArray();
            }
            catch (Exception e)
            {
                Log.Error("Cannot get bitrates profiles for webmeeting conferencing. The 'WEBMEETING_PARAMETERS' option may be malformed (" + e.Message + "). ");
                return new Bandwidth[0];
            }
        }

        public static int GetDefaultBitrate(Dictionary<string, BitrateProfile> profiles)
        {
            try
            {
                // With no profile flagged as default, FirstOrDefault yields null, int.Parse(null)
                // throws, and the catch returns 0. With several flagged, the first in enumeration
                // order wins.
                var bitrate = profiles.Where(p => p.Value.isDefault)
                                           .Select(p => p.Key)
                                           .FirstOrDefault();

                return int.Parse(bitrate);
            }
            catch (Exception e)
            {
                Log.Error("Cannot get default bitrate for webmeeting conferencing. The 'WEBMEETING_PARAMETERS' option may be malformed (" + e.Message + "). ");
                return 0;
            }
        }
    }
}
