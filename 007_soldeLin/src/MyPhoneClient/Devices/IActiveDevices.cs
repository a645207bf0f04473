/*
 * Declares a single query that returns a count of valid device registrations.
 */
using MyPhone.Notifications;

namespace _soldeLin.MyPhoneClient.Devices
{
    public interface IActiveDevices
    {
        int ValidRegistrationsCount();
    }
}
