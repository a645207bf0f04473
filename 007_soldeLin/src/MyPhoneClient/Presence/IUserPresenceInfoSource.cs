/*
 * Declares a source of UserPresenceInfo objects that raises events when entries are added or
 * removed, and can return or create an entry for a given key.
 */
using MyPhone.Notifications;
using _soldeLin.ViewModel;

namespace _soldeLin.MyPhoneClient.Presence
{
    public delegate void OnUserPresenceAddedHandler(object sender, UserPresenceInfo e);
    public delegate void OnUserPresenceRemovedHandler(object sender, UserPresenceInfo e);

    public interface IUserPresenceInfoSource
    {
        event OnUserPresenceAddedHandler UserPresenceAdded;
        event OnUserPresenceRemovedHandler UserPresenceRemoved;
        UserPresenceInfo GetOrAddFake(string key);
    }
}
