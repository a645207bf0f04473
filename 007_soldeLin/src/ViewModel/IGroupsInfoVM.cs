/*
 * Declares the groups view model holding an observable list of bridges. Local and remote groups
 * are filled from a channel, updates come from Groups notifications, and groups can be created for
 * a bridge.
 */
using _soldeLin.Collections;
using _soldeLin.MyPhoneClient.Presence;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using System.Collections.ObjectModel;
using _soldeLin.Helpers;

namespace _soldeLin.ViewModel
{
    public interface IGroupsInfoVM
    {
        ObservableCollection<IBridge> Bridges { get; }
        IContactGroup CreateGroup(Group grp, IBridge bridge);
        void PopulateLocalGroups(IMyPhoneClientChannel channel);
        void PopulateRemoteGroups(IMyPhoneClientChannel channel);
        void ProcessNotification(Groups grps);
    }
}
