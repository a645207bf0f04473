/*
 * Plain settable implementation of the UserProfileStatus plugin contract, carrying a profile's
 * active flag, id, name, custom name and extended status, with no logic of its own.
 */
using _soldeLin.MyPhoneClient;
using MyPhoneClientChannelNet.Interfaces;
using MyPhoneClientChannelNet.PublicAPI;
using MyPhonePlugins;

namespace _soldeLin.Plugins
{
    class UserProfileStatusImplementation : UserProfileStatus
    {
        #region Public Properties

        public bool IsActive { get; set; }

        public int ProfileId { get; set; }

        public string Name { get; set; }

        public string CustomName { get; set; }

        public string ExtendedStatus { get; set; }

        #endregion
    }
}
