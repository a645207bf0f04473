/*
 * Presents several queue member entries as one row. The entries are gathered under the extension
 * number of the first, and each displayed value is computed on demand from the whole set. Changes
 * from any entry are forwarded under the same name when they affect an aggregate, and adding or
 * removing an entry raises a single notification for the whole object. Presence for the extension
 * comes from a presence source that calls OnChanged; the constructor makes the subscription and
 * Dispose must release it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using _soldeLin.Interfaces;
using _soldeLin.Collections;
using _soldeLin.ViewModel;

namespace _soldeLin.MyPhoneClient.Queue.DistinctQueueMember
{
    public class DistinctQueueMemberVM : BaseNotifyPropertyChanged, IDistinctQueueMemberVM, IDisposable, IDistictUserPresenceChangedListener
    {
        private IQueueMember _basic;
        private readonly ItemObservableCollection<IQueueMember> _members = new ItemObservableCollection<IQueueMember>();
        private IDistinctUserPresence _distinctPresence;
        private readonly IDistinctUserPresenceSource _presenceSource;
        private readonly string _extensionNumber;

        /// <summary>
        /// Only changes to these member properties are re-raised, because each has a same-named
        /// aggregate here that may now read differently.
        /// </summary>
        private readonly string[] _targetProps = new[]
        {
            "ExtensionFullName",
            "AnsweredCalls",
            "AbandonedCalls",
            "QueueStatus",
            "QueueStatusString",
            "Time",
            "ElapsedTime",
            "StatusImage",
            "ExtensionNumber"
        };

        public DistinctQueueMemberVM(IQueueMember qm, IDistinctUserPresenceSource presenceSource)
        {
            _basic = qm;
            _extensionNumber = qm.ExtensionNumber;

            _presenceSource = presenceSource;
            _distinctPresence = _presenceSource.GetDistinctUser(_extensionNumber);
            _presenceSource.Subscribe(_extensionNumber, this);

            _members.Add(qm);

            _members.ItemPropertyChanged += _members_ItemPropertyChanged;
        }

        public void OnChanged(IDistinctUserPresence presence)
        {
            DistinctPresence = presence;
        }

        void _members_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_targetProps.Contains(e.PropertyName))
            {
                OnPropertyChanged(e.PropertyName);
            }

            // QueueStatusString is built from the queue names of active entries, so a rename
            // changes it even though QueueFullName itself is not exposed here.
            if (e.PropertyName == "QueueFullName")
            {
                OnPropertyChanged("QueueStatusString");
            }
        }

        #region IDistinctQueueMemberVM Members

        public IDistinctUserPresence DistinctPresence
        {
            get { return _distinctPresence; }
            set
            {
                // The reference check skips notifications when the source hands back the same
                // presence object.
                if (ReferenceEquals(_distinctPresence, value)) return;
                _distinctPresence = value;
                OnPropertyChanged("DistinctPresence");
            }
        }
        #endregion

        #region IQueueMemberBase Members

        public string ExtensionNumber
        {
            get
            {
                // _basic is null after it is removed while no other entry remains, and the name
                // fields then show empty text.
                if (_basic == null) return "";

                return _basic.ExtensionNumber;
            }
        }

        public string ExtensionFullName
        {
            get
            {
                if (_basic == null) return "";

                return _basic.ExtensionFullName;
            }
        }

        public bool Available
        {
            get { return _members.Any(m => m.Available); }
        }

        /// <summary>
        /// Sums the answered counts of available entries and skips text that does not parse. "N/A"
        /// means no entry is available, including an empty set, and an empty string means none
        /// parsed. For example, available entries "3" and "5" plus an unavailable "7" give "8".
        /// </summary>
        public string AnsweredCalls
        {
            get
            {
                if (_members.All(m => !m.Available))
                    return "N/A";

                int? val = null;

                foreach (IQueueMember member in _members)
                {
                    int temp;

                    if (member.Available && (int.TryParse(member.AnsweredCalls, out temp)))
                    {
                        if (!val.HasValue)
                        {
                            val = temp;
                        }
                        else
                        {
                            val += temp;
                        }
                    }
                }

                if (!val.HasValue)
                {
                    return "";
                }

                return val.ToString();
            }
        }

        /// <summary>
        /// Follows the same rules as AnsweredCalls, applied to abandoned counts.
        /// </summary>
        public string AbandonedCalls
        {
            get
            {
                if (_members.All(m => !m.Available))
                    return "N/A";

                int? val = null;

                foreach (IQueueMember member in _members)
                {
                    int temp;
                    if (member.Available && int.TryParse(member.AbandonedCalls, out temp))
                    {
                        if (!val.HasValue)
                        {
                            val = temp;
                        }
                        else
                        {
                            val += temp;
                        }
                    }
                }
                if (!val.HasValue)
                {
                    return "";
                }

                return val.ToString();
            }
        }

        public bool QueueStatus
        {
            get { return _members.Any(m => m.QueueStatus); }
        }

        public string QueueStatusString
        {
            get
            {
                if (!_members.Any(m => m.QueueStatus))
                    return "";

                var names = _members.Where(m => m.QueueStatus).Select(m => m.QueueFullName);
                return string.Join(", ", names);
            }
        }

        /// <summary>
        /// Takes the latest TimeRaw among available entries whose Time text is non-empty and
        /// formats it with DateTime.ToString; with no such entry the result is empty.
        /// </summary>
        public string Time
        {
            get
            {
                System.DateTime? timeVal = null;

                foreach (IQueueMember member in _members.Where(m => m.Available && !string.IsNullOrEmpty(m.Time)))
                {
                    if (!timeVal.HasValue)
                    {
                        timeVal = member.TimeRaw;
                    }
                    else
                    {
                        var timeRaw = member.TimeRaw;
                        if (timeVal < timeRaw)
                        {
                            timeVal = member.TimeRaw;
                        }
                    }
                }

                if (!timeVal.HasValue)
                {
                    return "";
                }

                return timeVal.ToString();
            }
        }

        /// <summary>
        /// After the "N/A" and empty checks, seconds are summed over every available entry,
        /// including ones whose ElapsedTime text is empty; 90 and 30 seconds give "00:02:00".
        /// </summary>
        public string ElapsedTime
        {
            get
            {
                if (_members.All(m => !m.Available))
                    return "N/A";

                if (!_members.Any(m => m.Available && !string.IsNullOrEmpty(m.ElapsedTime)))
                    return "";

                long totalSeconds = _members.Where(m => m.Available).Sum(m => m.ElapsedTimeInSeconds);

                return System.TimeSpan.FromSeconds(totalSeconds).ToString();
            }
        }

        /// <summary>
        /// Priority runs from a connected or ringing call, to any active queue status, to not
        /// registered; TryFindResource returns null when the key is absent from application
        /// resources.
        /// </summary>
        public System.Windows.Media.ImageSource StatusImage
        {
            get
            {
                if (_members.Any(m => m.State == Helpers.ActiveQueueCallState.Connected || m.State == Helpers.ActiveQueueCallState.Ringing))
                    return (System.Windows.Media.ImageSource)System.Windows.Application.Current.TryFindResource("imgQueueConnectedCall");

                if (_members.Any(m => m.QueueStatus))
                    return (System.Windows.Media.ImageSource)System.Windows.Application.Current.TryFindResource("imgProfStatusAvailable");

                return (System.Windows.Media.ImageSource)System.Windows.Application.Current.TryFindResource("imgStatusNotRegistered");
            }
        }

        public void AddQueueMember(IQueueMember qm)
        {
            _members.Add(qm);
            // Every aggregate can change when the set grows, so a single notification is raised
            // for the whole object rather than one per property.
            OnPropertyChanged("");
        }

        public void RemoveQueueMember(IQueueMember qm)
        {
            // The constructor places _basic at index 0, so when it leaves, the entry at index 1
            // becomes both the new _basic and, after Remove, the new head; with no other entry,
            // _basic becomes null.
            if (qm.Equals(_basic))
            {
                _basic = _members.Count > 1 ? _members[1] : null;
            }

            _members.Remove(qm);
            OnPropertyChanged("");
        }

        public bool HasAnyMembers()
        {
            return _members.Count > 0;
        }

        #endregion

        public void Dispose()
        {
            // Unsubscribes with the extension number captured at construction, which stays the
            // same when _basic is replaced.
            _presenceSource.Unsubscribe(_extensionNumber, this);

            _members.Clear();
        }
    }
}
