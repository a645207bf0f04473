/*
 * Reads the prefix of the bridge that the presence entry's group belongs to.
 */
namespace _soldeLin.MyPhoneClient.Presence
{
    internal static class UserPresenceInfoExtensions
    {
        public static string GetPrefix(this _soldeLin.ViewModel.IUserPresenceInfo presence)
        {
            return presence.Group.Bridge.Prefix;
        }
    }
}
