/*
 * Declares a bridge view model with its number, prefix, remote name, and allowed and connected
 * flags. It holds contact groups and their presence members. Groups are added, updated and deleted
 * from Group messages, members come in through ProcessGroupMember, and the bridge has its own
 * Delete.
 */
using System.Collections.Generic;
using System.ComponentModel;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
    public interface IBridge : INotifyPropertyChanged
    {
        ValueObservableCollection<UserPresenceInfo> GroupMembers { get; }
        IList<IContactGroup> Groups { get; }       

        string BridgeNumber { get; set; }
        string Prefix { get; set; }       
        string RemoteBridgeName { get; set; }

        bool IsAllowed { get; set; }
        bool IsConnected { get; set; }

        void DeleteGroup(Group grp);
        void AddGroup(Group grp);
        void UpdateGroup(Group grp);
        void ProcessGroupMember(IContactGroup group, int groupId, GroupMember grpMember, string groupName);       
        void Delete();

        PresenceColumnOrder SortMode { get; set; }
    }
}
