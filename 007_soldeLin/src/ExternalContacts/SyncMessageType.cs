/*
 * Seven synchronization states; Enabled is zero, so it is the default.
 */
namespace _soldeLin.ExternalContacts
{
    public enum SyncMessageType
    {
        Enabled,
        Disabled,
        WaitAuthority,
        Running,
        Succeed,
        Cancelled,
        Other
    }
}
