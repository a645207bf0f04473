/*
 * Keeps the view-model side of one bridge in step with group notifications. A Bridge owns the
 * ContactGroup objects made for it and a flat list of all their members. Groups and members it
 * adds or drops are mirrored into the shared AllUserPresenceInfoVM registry, and group inserts and
 * deletes are also announced through Biz.OnPresenceInfoChanged. Incoming Group messages enter
 * through AddGroup, UpdateGroup or DeleteGroup, and UpdateGroup passes each member change to
 * ProcessGroupMember, which keeps the group's own list, the registry and the bridge's list
 * together. A ContactGroup builds its GroupKey from its name and its bridge's number and remote
 * name, so renaming either side recomputes the key and tells its members their identity changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
    public class Bridge : BaseNotifyPropertyChanged, IBridge
    {
        private string _name = string.Empty;
        private string _bridgeNumber;
        private string _prefix = String.Empty;        
        private bool _isConnected;
        private bool _isAllowed;        
        private readonly ObservableCollection<IContactGroup> _groups = new ObservableCollection<IContactGroup>();                
        /// <summary>
        /// Members of every group on this bridge in one list. DeleteGroup and ProcessGroupMember
        /// find members here by GroupId and ID, so each entry's GroupId has to match the group it
        /// came from.
        /// </summary>
        private readonly ValueObservableCollection<UserPresenceInfo> _groupMembers = new ValueObservableCollection<UserPresenceInfo>();
        private PresenceColumnOrder _sortMode;
        private readonly IGroupsInfoVM _groupsInfo;
        
        public Bridge(PresenceColumnOrder sortMode, IGroupsInfoVM groupsInfo, Groups grps, string name = null)
        {
            _sortMode = sortMode;
            // This is set before the group loop below, because AddGroup builds each ContactGroup
            // through it.
            _groupsInfo = groupsInfo;
            _bridgeNumber = grps.BridgeNumber;
            // An explicit name takes precedence over the remote PBX name carried in the message.
            _name = name ?? grps.RemotePbx;
            _isConnected = grps.IsConnected.Value;
            _isAllowed = grps.IsAllowed.Value;
            // A null prefix from the message is stored as empty, so Prefix does not start out
            // null.
            _prefix = grps.Prefix ?? string.Empty;
            foreach (MyPhone.Notifications.Group c in grps.Items)
            {
                AddGroup(c);
            }
        }

        /// <summary>
        /// Leaves _groupsInfo unset and the name empty. AddGroup goes through _groupsInfo, which
        /// only the other constructor assigns.
        /// </summary>
        public Bridge(){}

        public string BridgeNumber
        {
            get { return _bridgeNumber; }
            set
            {
                if (_bridgeNumber != value)
                {
                    _bridgeNumber = value;
                    OnPropertyChanged("BridgeNumber");
                }
            }
        }

        public string Prefix
        {
            get { return _prefix; }
            set
            {
                if (_prefix != value)
                {
                    _prefix = value;
                    OnPropertyChanged("Prefix");
                }
            }
        }

        public string RemoteBridgeName
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("RemoteBridgeName");
                    // Each group's key includes the remote bridge name, so every group recomputes
                    // its key after a rename.
                    foreach (IContactGroup cg in _groups)
                        cg.OnBridgeNameChanged();
                }
            }
        }
        public bool IsAllowed
        {
            get { return _isAllowed; }
            set
            {
                if (_isAllowed != value)
                {
                    _isAllowed = value;
                    OnPropertyChanged("IsAllowed");
                }
            }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                if (_isConnected != value)
                {
                    _isConnected = value;
                    OnPropertyChanged("IsConnected");
                }
            }
        }

        public IList<IContactGroup> Groups
        {
            get { return _groups; }
        }

        public ValueObservableCollection<UserPresenceInfo> GroupMembers
        {
            get { return _groupMembers; }
        }

        public PresenceColumnOrder SortMode
        {
            get { return _sortMode; }
            set
            {
                if (_sortMode != value)
                {
                    _sortMode = value;
                    // No PropertyChanged is raised for SortMode. The new order is pushed to each
                    // group, and each group passes it on to its members.
                    foreach (IContactGroup cg in _groups)
                        cg.SortMode = _sortMode;
                }
            }
        }

        public void DeleteGroup(MyPhone.Notifications.Group grp)
        {
            int gid = grp.Id.Value;
            // Removing the group and removing its members are independent steps. Members tagged
            // with this group id are taken out of the registry and the bridge list even when no
            // matching group object is found.
            var group = _groups.FirstOrDefault(x => x.ID == grp.Id);
            if (group != null)
            {
                _groups.Remove(group);
                AllUserPresenceInfoVM.Instance.Everybody.Remove(group);
                Biz.Instance.OnPresenceInfoChanged(new PresenceInfoChangedEventArgs(group, ActionType.Deleted));
            }
            // ToArray takes a snapshot first, because removing from GroupMembers while enumerating
            // the live query would change the collection under the enumerator.
            var members = GroupMembers.Where(x => x.GroupId == gid).ToArray();
            foreach (UserPresenceInfo upi in members)
            {
                AllUserPresenceInfoVM.Instance.Remove(upi);
                GroupMembers.Remove(upi);
            }            
        }

        public void AddGroup(MyPhone.Notifications.Group grp)
        {
            IContactGroup newgrp = _groupsInfo.CreateGroup(grp, this);
            _groups.Add(newgrp);
            AllUserPresenceInfoVM.Instance.Everybody.Add(newgrp);
            Biz.Instance.OnPresenceInfoChanged(new PresenceInfoChangedEventArgs(newgrp, ActionType.Inserted));
            // The members come from the newly created group's GroupPresenceMembers, so whatever
            // members CreateGroup placed there are copied into both flat lists.
            AllUserPresenceInfoVM.Instance.AddRange(newgrp.GroupPresenceMembers);
            GroupMembers.AddFew(newgrp.GroupPresenceMembers);
        }      

        public void UpdateGroup(MyPhone.Notifications.Group grp)
        {
            int gid = grp.Id.Value;
            IContactGroup group = _groups.FirstOrDefault(x => x.ID == grp.Id);
            // A null Name means the message carries no rename. A rename goes through the GroupName
            // setter, which recomputes the group's key.
            if (grp.Name != null && group!=null)
            {
                group.GroupName = grp.Name;
            }

            // Members of a group id this bridge does not hold are left alone.
            if (grp.Members != null && group != null)
                foreach (GroupMember m in grp.Members.Items)
                    ProcessGroupMember(group, gid, m, group.GroupName);
        }

        /// <summary>
        /// Inserted always builds a new UserPresenceInfo carrying the bridge's current sort mode
        /// and number, and adds it to all three lists. For any other action, the member is looked
        /// up in GroupMembers by group id and member id. An unknown member, or an action other than
        /// Deleted or Updated, is ignored.
        /// </summary>
        public void ProcessGroupMember(IContactGroup group, int groupId, GroupMember grpMember, string groupName)
        {
            if (grpMember.Action == ActionType.Inserted)
            {
                var upi = new UserPresenceInfo(_sortMode, group, grpMember, groupId, BridgeNumber);
                group.GroupPresenceMembers.Add(upi);
                AllUserPresenceInfoVM.Instance.Add(upi);
                GroupMembers.Add(upi);
            }
            else
            {
                UserPresenceInfo upres = GroupMembers.FirstOrDefault(x => x.GroupId == groupId && x.ID == grpMember.Id.Value);
                if (upres != null)
                {
                    if (grpMember.Action == ActionType.Deleted)
                    {
                        group.GroupPresenceMembers.Remove(upres);
                        AllUserPresenceInfoVM.Instance.Remove(upres);
                        GroupMembers.Remove(upres);
                    }
                    else if (grpMember.Action == ActionType.Updated)
                    {
                        upres.Update(grpMember);
                    }
                }
            }
        }

        /// <summary>
        /// Withdraws this bridge from the shared registry by removing every member and group there
        /// and announcing each group as Deleted. The bridge's own _groups and GroupMembers are left
        /// filled.
        /// </summary>
        public void Delete()
        {
            foreach (UserPresenceInfo upres in GroupMembers)
                AllUserPresenceInfoVM.Instance.Remove(upres);
            foreach (IContactGroup group in _groups)
            {
                AllUserPresenceInfoVM.Instance.Everybody.Remove(group);
                Biz.Instance.OnPresenceInfoChanged(new PresenceInfoChangedEventArgs(group, ActionType.Deleted));
            }
        }

        public override string ToString()
        {
            return _name;
        }
    }

    /// <summary>
    /// One group of one bridge. It owns its members' list and a key built from its own name and its
    /// bridge's identity.
    /// </summary>
    public class ContactGroup : BaseNotifyPropertyChanged, IGroupItem, IContactGroup
    {
        private int _id;
        private string _groupName;
        private readonly IBridge _bridge;
        private readonly ValueObservableCollection<UserPresenceInfo> _presenceInfoMembers =
            new ValueObservableCollection<UserPresenceInfo>();
        private GroupBridgeKey _key;
        private PresenceColumnOrder _sortMode;
        private bool _isEnabled = true;

        public GroupBridgeKey GroupKey
        {
            get
            {
                return _key;
            }
            set
            {
                if (_key != value)
                {
                    _key = value;
                    OnPropertyChanged("GroupKey");
                    // The GroupKey setter notifies members only when the key actually differs.
                    // CalculateKey raises the notification again regardless of that check.
                    RaiseMembersIdentityChanged();
                }
            }
        }

        public bool IsEnabled{
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                    RaiseMembersIdentityChanged();
                }
            }
        }

        public string ExtensionNumber
        {
            // A group has no extension of its own, so this is always empty.
            get { return string.Empty; }
        }

        private void RaiseMembersIdentityChanged()
        {
            foreach (UserPresenceInfo mem in GroupPresenceMembers)
            {
                mem.RaiseIdentityChanged();
            }
        }
        public ContactGroup(int id, string groupName, IBridge bridge)
        {
            // _bridge is assigned before GroupName because the GroupName setter calls
            // CalculateKey, which reads the bridge's number and remote name. If groupName is null,
            // the setter sees no change, so no key is calculated and GroupKey keeps its default.
            _bridge = bridge;
            _id = id;
            GroupName = groupName;
        }

        public int ID
        {
            get { return _id; }
            set
            {
                // Unlike the other setters, ID raises PropertyChanged even when the value is
                // unchanged.
                _id = value;
                OnPropertyChanged("ID");
            }
        }

        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                if (_groupName != value)
                {
                    _groupName = value;
                    OnPropertyChanged("GroupName");
                    CalculateKey();
                }
            }
        }

        public ValueObservableCollection<UserPresenceInfo> GroupPresenceMembers
        {
            get { return _presenceInfoMembers; }
        }

        public IBridge Bridge
        {
            get
            {
                return _bridge;
            }
        }

        public PresenceColumnOrder SortMode
        {
            get { return _sortMode; }
            set
            {
                if (_sortMode != value)
                {
                    _sortMode = value;
                    foreach (UserPresenceInfo member in _presenceInfoMembers)
                        member.SortMode = _sortMode;
                }
            }
        }

        public void OnBridgeNameChanged()
        {
            CalculateKey();
        }

        private void CalculateKey()
        {
            GroupKey = new GroupBridgeKey(_groupName, _bridge.BridgeNumber, _bridge.RemoteBridgeName);
            // Example: renaming a group from Sales to Support on the same bridge builds a new key
            // from Support plus the bridge's number and remote name. The GroupKey setter notifies
            // members once for the change and this line notifies them again. Members therefore
            // hear it twice when the key changes and once when it does not.
            RaiseMembersIdentityChanged();
        }

        public override string ToString()
        {
            return GroupKey.ToString();
        }
      
    }
}
