/*
 * Merges several presence records that share one extension path into a single observable presence,
 * and lets listeners follow that merged presence by extension. DistinctUserPresence holds the
 * records for one path and mirrors their status fields, copying from whichever record last
 * reported a change. DistinctUserPresenceSource keeps a dictionary keyed by that path, and each
 * entry pairs an optional merged presence with its listeners. Because of this, a listener can
 * subscribe before any presence exists and is called when one appears or vanishes. An entry is
 * dropped once it has neither a presence nor listeners.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using _soldeLin.Collections;
using _soldeLin.Interfaces;

namespace _soldeLin.ViewModel
{
    class DistinctUserPresence : BaseNotifyPropertyChanged, IDistinctUserPresence
    {
        private ImageSource _statusImage;
        private IForwardingProfile _profile;
        private bool _isRegistered;
        private bool _isRinging;
        private bool _isBusy;
        /// <summary>
        /// Records sharing one UniqueExtensionPath. The source adds and removes them, and the
        /// collection's ItemPropertyChanged event drives the mirrored fields.
        /// </summary>
        private readonly ItemObservableCollection<IUserPresenceInfo> _collection = new ItemObservableCollection<IUserPresenceInfo>();
        
        public DistinctUserPresence(IUserPresenceInfo presence)
        {            
            // The first record seeds every mirrored field. Records added later contribute only
            // through property changes they raise afterwards.
            _collection.Add(presence);            
            _profile = presence.Profile;
            // IsBusy is copied here along with the other fields.
            _isBusy = presence.IsBusy;
            _isRinging = presence.IsRinging;
            _isRegistered = presence.IsRegistered;            
            _statusImage = presence.StatusImage;
            _collection.ItemPropertyChanged += _collection_ItemPropertyChanged;
        }

        /// <summary>
        /// Last writer wins: whichever record raised the change overwrites the merged value. For
        /// example, if one record reports IsBusy true and another then reports IsBusy false, the
        /// merged IsBusy becomes false. Other property names, and senders that are not
        /// IUserPresenceInfo, are ignored.
        /// </summary>
        void _collection_ItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var upi = sender as IUserPresenceInfo;
            if (upi == null)
                return;

            switch(e.PropertyName)
            {
                case "IsRinging":
                    IsRinging = upi.IsRinging;
                    break;
                case "IsBusy":
                    IsBusy = upi.IsBusy;
                    break;
                case "IsRegistered":
                    IsRegistered = upi.IsRegistered;
                    break;
                case "StatusImage":
                    StatusImage = upi.StatusImage;
                    break;
                case "Profile":
                    Profile = upi.Profile;
                    break;
            }
        }

        public IForwardingProfile Profile
        {
            get { return _profile; }
            private set
            {
                if (_profile == value)
                    return;

                _profile = value;
                OnPropertyChanged("Profile");
            }
        }        

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                if (_isBusy == value)
                    return;
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public bool IsRinging
        {
            get { return _isRinging; }
            private set
            {
                if (_isRinging == value)
                    return;
                _isRinging = value;
                OnPropertyChanged("IsRinging");
            }
        }

        public bool IsRegistered
        {
            get { return _isRegistered; }
            private set
            {
                if (_isRegistered == value)
                    return;
                _isRegistered = value;
                OnPropertyChanged("IsRegistered");
            }
        }

        public ImageSource StatusImage
        {
            get { return _statusImage; }
            private set
            {
                // Uses object.Equals, which also handles a null on either side.
                if (Equals(_statusImage, value))
                    return;
                _statusImage = value;
                OnPropertyChanged("StatusImage");
            }
        }

        /// <summary>
        /// The source calls this after a removal to decide whether the merged presence should be
        /// cleared.
        /// </summary>
        public bool HasAnyPresence()
        {
            return _collection.Count > 0;
        }

        public void AddPresence(IUserPresenceInfo presence)
        {
            if (!_collection.Contains(presence))
                _collection.Add(presence);
        }

        public void RemovePresence(IUserPresenceInfo presence)
        {
            // Removing a record leaves the mirrored fields as they were; nothing is recomputed
            // from the records that remain.
            _collection.Remove(presence);
        }
    }

    class DistinctUserPresenceSource : IDistinctUserPresenceSource
    {
        /// <summary>
        /// Subscribe and Unsubscribe use the caller's extension number as the key, while
        /// AddPresence and RemovePresence use UniqueExtensionPath. A listener therefore only hears
        /// about records whose path equals the string it subscribed with.
        /// </summary>
        private readonly Dictionary<string, DistinctPresenceWithListeners> _distinctPresenceWithListeners =
            new Dictionary<string, DistinctPresenceWithListeners>();

        class DistinctPresenceWithListeners
        {
            private IDistinctUserPresence _distinctPresence;
            private readonly IList<IDistictUserPresenceChangedListener> _listeners = new List<IDistictUserPresenceChangedListener>();

            public IDistinctUserPresence DistinctPresence
            {
                get { return _distinctPresence; }
                set
                {
                    // Listeners are called only when the reference changes, including a change to
                    // null when the last record is removed.
                    if(_distinctPresence != value)
                    {
                        _distinctPresence = value;
                        NotifyListeners();
                    }
                }
            }

            public IList<IDistictUserPresenceChangedListener> Listeners { get { return _listeners; } }

            private void NotifyListeners()
            {
                foreach(var l in _listeners)
                {
                    l.OnChanged(DistinctPresence);
                }
            }

            public bool IsUseless()
            {
                // An entry is worth keeping while it still holds a merged presence or at least one
                // listener.
                return DistinctPresence == null && Listeners.Count == 0;
            }
        }

        /// <summary>
        /// The listener is not called with a presence that already exists; GetDistinctUser gives
        /// the current value. Adding the same listener twice stores it twice, and each Unsubscribe
        /// removes one copy.
        /// </summary>
        public void Subscribe(string extensionNumber, IDistictUserPresenceChangedListener listener)
        {
            DistinctPresenceWithListeners distinctPresence;
            if(!_distinctPresenceWithListeners.TryGetValue(extensionNumber, out distinctPresence))
            {
                distinctPresence = new DistinctPresenceWithListeners();
                _distinctPresenceWithListeners[extensionNumber] = distinctPresence;
            }
            distinctPresence.Listeners.Add(listener);
        }

        public void Unsubscribe(string extensionNumber, IDistictUserPresenceChangedListener listener)
        {
            DistinctPresenceWithListeners distinctPresence;
            if (_distinctPresenceWithListeners.TryGetValue(extensionNumber, out distinctPresence))
            {
                distinctPresence.Listeners.Remove(listener);
                if (distinctPresence.IsUseless())
                    _distinctPresenceWithListeners.Remove(extensionNumber);
            }
        }

        /// <summary>
        /// Returns null both for an unknown extension and for an entry that holds only listeners.
        /// </summary>
        public IDistinctUserPresence GetDistinctUser(string extensionNumber)
        {
            DistinctPresenceWithListeners value;
            if (_distinctPresenceWithListeners.TryGetValue(extensionNumber, out value))
                return value.DistinctPresence;
            return null;
        }

        public void AddPresence(IUserPresenceInfo presence)
        {
            string key = presence.UniqueExtensionPath;
            DistinctPresenceWithListeners value;            
            if (_distinctPresenceWithListeners.TryGetValue(key, out value))
            {
                // An entry created by Subscribe has no presence yet, so setting one here notifies
                // its waiting listeners.
                if(value.DistinctPresence == null)
                    value.DistinctPresence = new DistinctUserPresence(presence);                
                else
                    value.DistinctPresence.AddPresence(presence);
            }
            else
            {
                // A new entry has no listeners yet, so the setter run by the initializer notifies
                // nobody.
                value = new DistinctPresenceWithListeners()
                {
                    DistinctPresence = new DistinctUserPresence(presence)
                };
                _distinctPresenceWithListeners[key] = value;
            }            
        }

        public void RemovePresence(IUserPresenceInfo presence)
        {
            string key = presence.UniqueExtensionPath;
            DistinctPresenceWithListeners value;            
            if (_distinctPresenceWithListeners.TryGetValue(key, out value))
            {
                var distinctPresence = value.DistinctPresence;
                if (distinctPresence == null)
                    return;

                distinctPresence.RemovePresence(presence);
                if(!distinctPresence.HasAnyPresence())
                {
                    // Clearing the presence calls every listener with null. The entry is dropped
                    // only if no listeners remain.
                    value.DistinctPresence = null;
                    if (value.IsUseless())
                        _distinctPresenceWithListeners.Remove(key);
                }
            }            
        }

        public void Clear()
        {
            // Drops every entry, listeners included, without calling any of them.
            _distinctPresenceWithListeners.Clear();
        }

    }
}
