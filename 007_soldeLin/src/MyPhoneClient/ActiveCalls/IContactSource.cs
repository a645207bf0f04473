using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.MyPhoneClient.ActiveCalls
{
    /// <summary>
    /// Provides means of finding contact in the external contacts providers
    /// </summary>
    public interface IContactSource
    {
        /// <summary>
        /// Returns a caller label; dnType and dn decide whether a group prefix or a voicemail or
        /// menu label applies.
        /// </summary>
        string FindContact(string num, string defaultName, DnType dnType, string dn);
    }
}
