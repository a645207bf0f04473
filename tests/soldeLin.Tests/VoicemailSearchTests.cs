/*
 * Checks VoicemailFilter.Accepted on messages built from a bare IVoicemailInfo implementation, so
 * no WPF application is needed; the cases show the caller number matched only as a prefix and the
 * caller name as a case-insensitive substring.
 */
using System;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using Xunit;

namespace soldeLin.Tests
{
    /// <summary>
    /// The voice-mail list's search: which messages the typed text keeps.
    /// </summary>
    public class VoicemailSearchTests
    {
        /// <summary>
        /// A message with only the caller fields the search reads (VoicemailInfo's base reaches
        /// WPF's Application).
        /// </summary>
        class Message : IVoicemailInfo
        {
            /// <summary>
            /// For anna this gives "(0301234) Anna Lee", which contains "1234" although that search
            /// is refused.
            /// </summary>
            public string CallerFullDisplayName { get { return "(" + CallerID + ") " + CallerName; } }
            public string CallerID { get; set; }
            public string CallerName { get; set; }
            public int Duration { get; set; }
            public string DurationString { get { return string.Empty; } }
            public string FileName { get; set; }
            public int ID { get; set; }
            public bool IsNew { get; set; }
            public DateTime ReceivedAt { get; set; }
            public DateTime ReceivedAtLocal { get; set; }
            public UsersFolder UserFolder { get; set; }
            public void PlayOnPhone() { }
            public void PlayVoicemail() { }
            public void SetVoiceMailHeard(bool isHeard) { }
        }

        [Fact]
        public void SearchMatchesTheCallersNumberFromItsStartAndNameAnywhere()
        {
            var anna = new Message { CallerID = "0301234", CallerName = "Anna Lee" };
            // A null name checks that the search copes with a missing name rather than failing.
            var unnamed = new Message { CallerID = "101", CallerName = null };

            Assert.True(VoicemailFilter.Accepted(anna, "030"));
            // "1234" lies inside the number but not at its start, so it is refused.
            Assert.False(VoicemailFilter.Accepted(anna, "1234"));
            Assert.True(VoicemailFilter.Accepted(anna, "anna"));
            // Upper-case text still matches, so the name comparison ignores case.
            Assert.True(VoicemailFilter.Accepted(anna, "LEE"));
            Assert.False(VoicemailFilter.Accepted(anna, "Bob"));
            Assert.True(VoicemailFilter.Accepted(unnamed, "10"));
            // With no name, name text cannot match.
            Assert.False(VoicemailFilter.Accepted(unnamed, "Lee"));
        }
    }
}
