using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.MyPhoneClient.Presence;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// Every presence entry of every bridge and group in one place. Everybody holds the groups
    /// and their members as the bridges add them (an extension shown in two groups is there
    /// twice); EverybodyUnique and Get hold one entry per unique extension path, and
    /// UserPresenceAdded / UserPresenceRemoved fire when an extension path first appears or its
    /// last entry goes.
    /// </summary>
    class AllUserPresenceInfoVM : IUserPresenceInfoSource
    {
        private static readonly AllUserPresenceInfoVM _instance = new AllUserPresenceInfoVM();

        private readonly ValueObservableCollection<INotifyPropertyChanged> _everybody = new ValueObservableCollection<INotifyPropertyChanged>();
        private readonly Dictionary<string, List<UserPresenceInfo>> _byKey = new Dictionary<string, List<UserPresenceInfo>>();
        private readonly Dictionary<string, UserPresenceInfo> _fakes = new Dictionary<string, UserPresenceInfo>();
        private readonly DistinctUserPresenceSource _distinct = new DistinctUserPresenceSource();

        public static AllUserPresenceInfoVM Instance
        {
            get { return _instance; }
        }

        public event OnUserPresenceAddedHandler UserPresenceAdded;
        public event OnUserPresenceRemovedHandler UserPresenceRemoved;

        public ValueObservableCollection<INotifyPropertyChanged> Everybody
        {
            get { return _everybody; }
        }

        public IEnumerable<UserPresenceInfo> EverybodyUnique
        {
            get
            {
                foreach (var entries in new List<List<UserPresenceInfo>>(_byKey.Values))
                    yield return entries[0];
            }
        }

        /// <summary>
        /// The entry for an extension path (an extension number, or bridge and extension), or
        /// null.
        /// </summary>
        public UserPresenceInfo Get(string key)
        {
            List<UserPresenceInfo> entries;
            if (key != null && _byKey.TryGetValue(key, out entries))
                return entries[0];
            return null;
        }

        public void Add(UserPresenceInfo upi)
        {
            _everybody.Add(upi);
            _distinct.AddPresence(upi);
            List<UserPresenceInfo> entries;
            if (_byKey.TryGetValue(upi.UniqueExtensionPath, out entries))
            {
                entries.Add(upi);
                return;
            }
            _byKey[upi.UniqueExtensionPath] = new List<UserPresenceInfo> { upi };
            _fakes.Remove(upi.UniqueExtensionPath);
            UserPresenceAdded?.Invoke(this, upi);
        }

        public void AddRange(IEnumerable<UserPresenceInfo> items)
        {
            foreach (var upi in new List<UserPresenceInfo>(items))
                Add(upi);
        }

        public void Remove(UserPresenceInfo upi)
        {
            if (!_everybody.Remove(upi))
                return;
            _distinct.RemovePresence(upi);
            List<UserPresenceInfo> entries;
            if (!_byKey.TryGetValue(upi.UniqueExtensionPath, out entries))
                return;
            entries.Remove(upi);
            if (entries.Count > 0)
                return;
            _byKey.Remove(upi.UniqueExtensionPath);
            UserPresenceRemoved?.Invoke(this, upi);
        }

        /// <summary>
        /// Merged presence per extension number over all groups, kept up to date by Add and
        /// Remove.
        /// </summary>
        public IDistinctUserPresenceSource GetDistinctMembersSource()
        {
            return _distinct;
        }

        public UserPresenceInfo GetOrAddFake(string key)
        {
            var upi = Get(key);
            if (upi != null)
                return upi;
            if (!_fakes.TryGetValue(key, out upi))
            {
                upi = _CreateFakeUserPresence(key, key, string.Empty);
                _fakes[key] = upi;
            }
            return upi;
        }

        /// <summary>
        /// A placeholder for a number no group holds (a busy lamp on an unknown number, a chat
        /// partner not shown in presence): named, not registered, in a group of its own.
        /// </summary>
        public static UserPresenceInfo _CreateFakeUserPresence(string number, string displayName, string groupName)
        {
            var member = new GroupMember
            {
                Id = -1,
                ExtensionNumber = number,
                FirstName = displayName,
                LastName = string.Empty
            };
            var group = new ContactGroup(-1, groupName, new Bridge());
            return new UserPresenceInfo(PresenceColumnOrder.FirstNameLastName, group, member, -1);
        }
    }
}
