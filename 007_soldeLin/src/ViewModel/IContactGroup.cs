/*
 * Declares a contact group view model that has one IBridge and is keyed by GroupBridgeKey. It
 * holds observable presence members and a sort mode, and OnBridgeNameChanged tells it when its
 * bridge's name changes.
 */
using System.ComponentModel;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
    public interface IContactGroup : INotifyPropertyChanged
    {
        string ExtensionNumber { get; }        
        GroupBridgeKey GroupKey { get; }
        string GroupName { get; set; }
        ValueObservableCollection<UserPresenceInfo> GroupPresenceMembers { get; }
        int ID { get; }
        bool IsEnabled { get; set; }
        IBridge Bridge { get; }

        PresenceColumnOrder SortMode { get; set; }

        void OnBridgeNameChanged();
    }
}
