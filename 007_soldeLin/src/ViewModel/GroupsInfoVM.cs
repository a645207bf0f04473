/*
 * Keeps the client's list of PBX bridges in step with group notifications and builds the contact
 * groups inside them. PopulateLocalGroups and PopulateRemoteGroups seed Bridges from the channel.
 * ProcessNotification then applies each later Groups message: full updates add, refresh or drop a
 * whole bridge, and plain updates reach the matching bridge group by group. Bridges are matched by
 * BridgeNumber. Each bridge gets the switchboard's sort mode when it is created and again whenever
 * that mode changes. CreateGroup turns one notification group into a ContactGroup of
 * UserPresenceInfo members for a given bridge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using _soldeLin.Helpers;
using MyPhone.Notifications;
using System.ComponentModel;
using _soldeLin.ViewModel.Switchboard;
using MyPhoneClientChannelNet.PublicAPI;
using _soldeLin.Collections;

using Group = MyPhone.Notifications.Group;
using GroupMember = MyPhone.Notifications.GroupMember;
using System.Collections.ObjectModel;

namespace _soldeLin.ViewModel
{		
    public class GroupsInfoVM : Interfaces.BaseNotifyPropertyChanged, IGroupsInfoVM, IDisposable
    {
        #region Fields
        IResourceLoader _resources;
        private readonly IActiveCallsVM _activeCallsVM;
        private readonly SwitchboardVM _switchboard;

        private readonly string _myNumber;
        /// <summary>
        /// Backing store handed out through Bridges; every lookup, add and remove in this class
        /// goes through it, with BridgeNumber as the key.
        /// </summary>
        private readonly ValueObservableCollection<IBridge> _bridges = new ValueObservableCollection<IBridge>();

        #endregion

        #region Constructor

        public GroupsInfoVM(SwitchboardVM switchboard, IActiveCallsVM activeCallsVM, IResourceLoader resources, string myNumber)			
		{
            _myNumber = myNumber;
            _switchboard = switchboard;
            // The switchboard keeps this instance reachable through the handler until Dispose
            // detaches it.
            _switchboard.PropertyChanged += _switchboard_PropertyChanged;

            _resources = resources;
            _activeCallsVM = activeCallsVM;
		}

        public void Dispose()
        {
            _switchboard.PropertyChanged -= _switchboard_PropertyChanged;
        }

        void _switchboard_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only sort mode changes matter here. The new mode goes to every bridge already
            // listed, while bridges made later take it from their constructor argument.
            if (e.PropertyName == "SortMode")
            {
                foreach (var b in _bridges)
                    b.SortMode = _switchboard.SortMode;
            }
        }

        #endregion

        #region Properties

        public ObservableCollection<IBridge> Bridges
        {
            get { return _bridges; }
        }

        #endregion

        #region Methods

        public void ProcessNotification(Groups groups)
        {
            // Active calls are updated from every notification, whatever its action; only
            // FullUpdate and Updated go on to change bridges, and any other action stops here.
            _activeCallsVM.ACUpdate(groups);

            if (groups.Action == ActionType.FullUpdate)
                ProcessFullUpdateGroups(groups);
            else if (groups.Action == ActionType.Updated)
                ProcessUpdateGroups(groups);
        }

        private void ProcessUpdateGroups(Groups groups)
        {
            // String equality, so a notification with no BridgeNumber finds a bridge whose
            // BridgeNumber is also null; an update for an unknown bridge is dropped.
            var bridge = Bridges.FirstOrDefault(x => x.BridgeNumber == groups.BridgeNumber);
            if (bridge == null)//if null - can not find bridge
                return;

            // Prefix is replaced only when sent and different, while RemotePbx overwrites the
            // remote name whenever present; absent fields keep the bridge's values.
            if (groups.Prefix != null && bridge.Prefix != groups.Prefix)
                bridge.Prefix = groups.Prefix;

            if (groups.RemotePbx != null)
                bridge.RemoteBridgeName = groups.RemotePbx;

            foreach (var group in groups.Items)
            {
                // Each group carries its own action; a group with any other action is left as it
                // is.
                switch (group.Action)
                {
                    case ActionType.Deleted:
                        bridge.DeleteGroup(group);   //full delete group
                        break;
                    case ActionType.FullUpdate:
                        bridge.DeleteGroup(group);      //delete and add group 
                        bridge.AddGroup(group);       //because previous group is not full 
                        break;
                    case ActionType.Updated:
                        bridge.UpdateGroup(group);
                        break;
                }
            }
        }

        void ProcessFullUpdateGroups(Groups groups)
        {
            var bridge = Bridges.FirstOrDefault(x => x.BridgeNumber == groups.BridgeNumber);
            // Either flag explicitly false removes the bridge; a null flag counts as no
            // information, not as false.
            if ((groups.IsConnected != null && !groups.IsConnected.Value) ||
                (groups.IsAllowed != null && !groups.IsAllowed.Value)) //remove bridge, if this is true
            {
                if (bridge == null)//if null - can not find bridge
                    return;

                bridge.Delete();
                Bridges.Remove(bridge);//delete bridge if info is false               
            }
            else
            {
                // A bridge is created or refreshed only when both flags are present and true;
                // IsConnected true with IsAllowed null, for example, changes nothing.
                if (groups.IsConnected != null)
                {
                    if (groups.IsConnected.Value)
                    {
                        if (groups.IsAllowed != null)
                        {
                            if (groups.IsAllowed.Value)
                            {
                                if (bridge == null)
                                {
                                    Bridge newBridge = new Bridge(_switchboard.SortMode, this, groups);//create new bridge from notification 

                                    Bridges.Add(newBridge);    //add to all bridges
                                }
                                else
                                {
                                    // On an existing bridge a full update is applied item by item,
                                    // so groups follow their own actions rather than the bridge
                                    // being rebuilt.
                                    ProcessUpdateGroups(groups);//if bridge not null                                
                                }
                            }
                        }
                    }
                }
            }
        }

        public void PopulateLocalGroups(IMyPhoneClientChannel channel)
        {
            MyPhone.Notifications.Groups local = channel.LocalGroups;

            _activeCallsVM.ACUpdate(local);

            // The local bridge is named from the "MyPBX" resource rather than from the
            // notification, and is appended without looking for one already listed.
            Bridge local_bridge = new Bridge(_switchboard.SortMode, this, local, _resources.GetString("MyPBX"));
            Bridges.Add(local_bridge);

        }

        public void PopulateRemoteGroups(IMyPhoneClientChannel channel)
        {
            var remote = channel.RemoteGroups;
            if (remote == null)
                return;

            // Skipped are entries without Items, entries not connected or not allowed, and entries
            // whose BridgeNumber is already listed. IsConnected and IsAllowed are read through
            // .Value, so each entry with Items is expected to carry both. Unlike the local path,
            // active calls are not updated here.
            foreach (var grps in remote)//for all remote groups
            {
                if (grps.Items != null)
                {
                    if (grps.IsConnected.Value)
                    {
                        if (grps.IsAllowed.Value)
                        {
                            // A listed bridge with a null BridgeNumber never matches here, unlike
                            // the == lookup used for notifications.
                            var bridge = Bridges.FirstOrDefault(x => x.BridgeNumber != null && x.BridgeNumber.Equals(grps.BridgeNumber));
                            if (bridge == null)//if bridge with this number is not exist
                            {
                                Bridge bridg = new Bridge(_switchboard.SortMode, this, grps);//create new bridge from notification 
                                Bridges.Add(bridg);//add to all bridges
                            }                           
                        }
                    }
                }
            }
        }

        public IContactGroup CreateGroup(MyPhone.Notifications.Group grp, IBridge bridge)
        {
            // The id, cast to int, identifies the group, becomes each member's GroupId and keys
            // the hidden-groups lookup.
            int id = (int)grp.Id;
            var contactsGroup = new ContactGroup(id, grp.Name, bridge);
            
            var presenseItems = new ValueObservableCollection<UserPresenceInfo>();
            foreach (var grpMember in grp.Members.Items)
            {
                UserPresenceInfo mi = new UserPresenceInfo(_switchboard.SortMode, contactsGroup, grpMember, id, bridge.BridgeNumber);
                // GroupNameOrder defaults to "b"; "a" marks the user's own extension on the bridge
                // with no BridgeNumber, so it comes first in an ascending sort on that key.
                if (mi.ExtensionNumber == _myNumber && bridge.BridgeNumber == null)
                    mi.GroupNameOrder = "a";

                presenseItems.Add(mi);
            }

            // Hidden state is read per bridge and group id, so a group the user has hidden starts
            // disabled.
            var isHidden = _switchboard.HiddenGroupsStorage.IsGroupHidden(bridge, id);
            contactsGroup.IsEnabled = !isHidden;

            // Members are gathered first, then placed into the cleared collection in one AddFew
            // call.
            contactsGroup.GroupPresenceMembers.Clear();
            contactsGroup.GroupPresenceMembers.AddFew(presenseItems);

            return contactsGroup;
        }
        #endregion
	   
    }

}
