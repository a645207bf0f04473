/*
 * Declares one local extension entry with names, number, mobile number, id and DnType, raising
 * property changes; SortMode is its only settable member.
 */
using System.ComponentModel;
using _soldeLin.MyPhoneClient;
using _soldeLin.MyPhoneClient.Presence;
using _soldeLin.Helpers;

namespace _soldeLin.ViewModel
{
    public interface ILocalExtensionInfo : INotifyPropertyChanged        
    {
        string FirstName { get; }
        string FullName { get; }
        string FullNameRev { get; }
        string DisplayName { get; }
        int ID { get; }
        string LastName { get; }
        string MobileNumber { get; }
        string ExtensionNumber { get; }
        MyPhone.Notifications.DnType Type { get; }

        PresenceColumnOrder SortMode { get; set; }


    }
}
