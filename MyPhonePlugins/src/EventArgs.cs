/*
 * Holds the event data for two profile events: a switch of the current profile, with the profile
 * ids before and after, and a new extended status text for one profile. Both are set only by their
 * constructors.
 */
using System;

namespace MyPhonePlugins
{
    public class CurrentProfileChangedEventArgs : EventArgs
    {
        public CurrentProfileChangedEventArgs(int oldProfileId, int newProfileId)
        {
            OldProfileId = oldProfileId;
            NewProfileId = newProfileId;
        }

        public int OldProfileId { get; private set; }
        public int NewProfileId { get; private set; }
    }

    public class ProfileExtendedStatusChangedEventArgs : EventArgs
    {
        public ProfileExtendedStatusChangedEventArgs(int profileId, string extendedStatus)
        {
            ProfileId = profileId;
            ExtendedStatus = extendedStatus;
        }

        public int ProfileId { get; private set; }
        public string ExtendedStatus { get; private set; }
    }
}
