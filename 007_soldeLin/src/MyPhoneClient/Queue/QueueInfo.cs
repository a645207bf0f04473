/*
 * Holds one call queue's live state for the switchboard view model: its identity, the counters and
 * times parsed from server statistics notifications, its active calls and its members. UpdateStat
 * copies each non-null statistic string into a property that raises a change notification, then
 * derives the waiting total and TotalCalls from those properties. Several counter getters return
 * the NotAvailable sentinel while Available is false, so the derived values follow that flag. The
 * active-call collection is watched so that a bitmask of call states stays current. Sort-mode
 * changes on the switchboard are passed down to each member until Dispose unsubscribes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization.Json;
using _soldeLin;
using _soldeLin.ViewModel;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.ViewModel.Switchboard;

namespace _soldeLin.MyPhoneClient.Queue
{
    public class QueueInfo : BaseNotifyPropertyChanged, IQueueInfo
    {
        /// <summary>
        /// Property names that listeners can compare against instead of repeating literals;
        /// NewAbandonedQueueCall has no backing property and is only raised as a signal by
        /// UpdateStat.
        /// </summary>
        public static readonly string TotalCallsAbandonedProperty = "TotalCallsAbandoned";
        public static readonly string NewAbandonedQueueCallProperty = "NewAbandonedQueueCall";

        public static readonly string CallNotifyStateProperty = "CallNotifyState";

        /// <summary>
        /// Sentinel that the guarded counter getters return while Available is false; FormatSeconds
        /// turns any negative value into an empty string.
        /// </summary>
        public static readonly int NotAvailable = -1;

        private int _id;
        private string _number;
        private string _fullName;
        private int _noOfCallsWaiting;
        private int _totalCallsAbandoned;
        private int _longestWaitingTimeSecs;
        private int _totalTalkTimeSecs;
        private int _totalWaitTimeSecs;
        private int _totalCallsServiced;
        /// <summary>
        /// Filled from the statistic TotalCallsIn and used as the divisor for AverageWaitTimeSecs.
        /// </summary>
        private int _totalWaitingCalls;
        /// <summary>
        /// The waiting and polling parts are kept separately so that an update carrying only one of
        /// them can be re-summed with the last known other part.
        /// </summary>
        private int _curCallWaiting;
        private int _curCallPolling;
        private ValueObservableCollection<IQueueActiveCall> _activeCalls;
        private bool _available;
        private int _callNotifyState;

        private readonly SwitchboardVM _switchboard;
        private bool _isParticipating;
        private int _curCallsServicing;
        private int _totalCallbacksServiced;
        private int _totalCallbacksRequested;
        private int _totalCallbacksFailed;
        private int _totalCalls;

        private bool _isProfessionalLicense;

        public SwitchboardVM Switchboard
        {
            get { return _switchboard; }
        }

        /// <summary>
        /// Exposed only through QueueMembers, with no setter, so members are added to and removed
        /// from this one instance.
        /// </summary>
        private readonly ObservableCollection<IQueueMember> _queueMembers = new ValueObservableCollection<IQueueMember>();

        public QueueInfo(SwitchboardVM switchboard, bool isProfessionalLicense)
        {
            _isProfessionalLicense = isProfessionalLicense;
            _switchboard = switchboard;
            _switchboard.PropertyChanged += _switchboard_PropertyChanged;
            // Assigned through the property so that the collection-changed handler is attached and
            // CallNotifyState is computed; for the empty collection that gives 0.
            ActiveCalls = new ValueObservableCollection<IQueueActiveCall>();
        }

        private void _switchboard_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the switchboard's sort order matters here; every other switchboard property
            // change is ignored.
            if (e.PropertyName == "SortMode")
            {
                OnSortModeChanged();
            }
        }

        /// <summary>
        /// Each statistic arrives as a string, and null means "not part of this update", so the old
        /// value is kept. Example: if an update carries only CurCallsPolling "1" after an earlier
        /// CurCallsWaiting "2", NoOfCallsWaiting becomes 3.
        /// </summary>
        public void UpdateStat(MyPhone.Notifications.QueueStatistics qStat)
        {
            // reset waiting calls on the start of the conversation
            if (qStat.Action == MyPhone.Notifications.ActionType.Inserted) //  new call
            {
                _curCallWaiting = _curCallPolling = 0;
            }

            if (qStat.CurCallsWaiting != null || qStat.CurCallsPolling != null)
            {
                int count;

                if (qStat.CurCallsWaiting != null)
                {
                    // A missing number or a non-numeric value falls back to 0 instead of throwing.
                    _curCallWaiting = int.TryParse(qStat.CurCallsWaiting, out count) ? count : 0;
                }

                if (qStat.CurCallsPolling != null)
                {
                    _curCallPolling = int.TryParse(qStat.CurCallsPolling, out count) ? count : 0;
                }

                NoOfCallsWaiting = _curCallWaiting + _curCallPolling;
            }

            // Unlike the waiting and polling counts, the remaining fields go through int.Parse. A
            // non-numeric value therefore throws FormatException, and no field after it in this
            // update is applied.
            if (qStat.CurCallsServicing != null)
            {
                CurCallsServicing = int.Parse(qStat.CurCallsServicing);

            }

            if (qStat.LongestWaitingTime != null)
            {
                LongestWaitingTimeSecs = int.Parse(qStat.LongestWaitingTime);
            }

            if (qStat.TotalServicingTime != null)
            {
                // The server's servicing time is stored as talk time, which feeds
                // AverageTalkTimeSecs.
                TotalTalkTimeSecs = int.Parse(qStat.TotalServicingTime);
            }

            if (qStat.TotalWaitingTime != null)
            {
                TotalWaitTimeSecs = int.Parse(qStat.TotalWaitingTime);
            }

            if (qStat.TotalCallsServiced != null)
            {
                TotalCallsServiced = int.Parse(qStat.TotalCallsServiced);
            }

            if (qStat.TotalCallbacksServiced != null)
            {
                TotalCallbacksServiced = int.Parse(qStat.TotalCallbacksServiced);
            }

            if (qStat.TotalCallbacksRequested != null)
            {
                TotalCallbacksRequested = int.Parse(qStat.TotalCallbacksRequested);
            }

            if (qStat.TotalCallbacksFailed != null)
            {
                TotalCallbacksFailed = int.Parse(qStat.TotalCallbacksFailed);
            }

            if (qStat.TotalCallsIn != null)
            {
                TotalWaitingCalls = int.Parse(qStat.TotalCallsIn);
            }

            if (qStat.TotalCallsAbandoned != null)
            {
                // The getter is read, not the field. While the queue is unavailable both reads
                // give -1, so no new-abandoned signal is raised. When it is available, a rise such
                // as 4 to 5 raises it, and so does a first value of 3 over the initial 0.
                var prevVal = TotalCallsAbandoned;
                TotalCallsAbandoned = int.Parse(qStat.TotalCallsAbandoned);
                if (TotalCallsAbandoned > prevVal)
                {
                    OnPropertyChanged(NewAbandonedQueueCallProperty);
                }
            }

            // These also read the guarded getters. With 10 serviced and 3 abandoned, TotalCalls is
            // 13. If only one of them is known, that one is used. While the queue is unavailable
            // both read -1, so -1 is stored.
            if ((TotalCallsServiced != NotAvailable) && (TotalCallsAbandoned != NotAvailable))
            {
                TotalCalls = TotalCallsAbandoned + TotalCallsServiced;
            }
            else if (TotalCallsServiced != NotAvailable)
            {
                TotalCalls = TotalCallsServiced;
            }
            else if (TotalCallsAbandoned != NotAvailable)
            {
                TotalCalls = TotalCallsAbandoned;
            }
            else TotalCalls = NotAvailable;

        }

        public ValueObservableCollection<IQueueActiveCall> ActiveCalls
        {
            get { return _activeCalls; }
            // Moves the CollectionChanged subscription from the old collection to the new one so
            // that only the current collection drives CallNotifyState. A null value is accepted
            // here, but CalculateProperties then runs Aggregate on null, which throws
            // ArgumentNullException.
            set
            {
                if (_activeCalls == value)
                    return;

                if (_activeCalls != null)
                    _activeCalls.CollectionChanged -= _activeCalls_CollectionChanged;

                _activeCalls = value;

                if (_activeCalls != null)
                    _activeCalls.CollectionChanged += _activeCalls_CollectionChanged;

                OnPropertyChanged("ActiveCalls");
                CalculateProperties();
            }
        }

        public int CallNotifyState
        {
            get { return _callNotifyState; }
            set
            {
                if (_callNotifyState != value)
                {
                    _callNotifyState = value;
                    OnPropertyChanged(CallNotifyStateProperty);
                }
            }
        }

        private void _activeCalls_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CalculateProperties();
        }

        /// <summary>
        /// Sets one bit per distinct call state, at the position of the state's integer value.
        /// Calls in states 0 and 2 give 1 | 4 = 5, and an empty collection gives 0.
        /// </summary>
        private void CalculateProperties()
        {
            CallNotifyState = _activeCalls.Aggregate(0, (sum, x) => sum | (1 << (int)x.State));
        }

        public IList<IQueueMember> QueueMembers
        {
            get { return _queueMembers; }
        }

        public int ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        public string Number
        {
            get { return _number; }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    OnPropertyChanged("Number");
                }
            }
        }

        public string FullName
        {
            get { return _fullName; }
            set
            {
                if (_fullName != value)
                {
                    _fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        public bool Available
        {
            get { return _available; }
            // Changing the flag switches the guarded getters between the stored field and -1. The
            // stored values are left untouched, so switching it back shows them again.
            set
            {
                if (_available != value)
                {
                    _available = value;
                    OnPropertyChanged("Available");
                }
            }
        }

        /// <summary>
        /// Setter is private because the value is only derived inside UpdateStat.
        /// </summary>
        public int TotalCalls
        {
            get
            {
                if (!_available)
                {
                    return NotAvailable;
                } 
                return _totalCalls;
            }
            private set
            {
                if (_totalCalls != value)
                {
                    _totalCalls = value;
                    OnPropertyChanged("TotalCalls");
                }
            }
        }

        public int TotalCallbacksRequested
        {
            get
            {
                if (!_available)
                {
                    return NotAvailable;
                } 
                return _totalCallbacksRequested;
            }
            private set
            {
                if (_totalCallbacksRequested != value)
                {
                    _totalCallbacksRequested = value;
                    OnPropertyChanged("TotalCallbacksRequested");
                }
            }
        }

        public int TotalCallbacksServiced
        {
            get{
                if (!_available)
                {
                    return NotAvailable;
                }
                return _totalCallbacksServiced;
            }
            private set
            {
                if (_totalCallbacksServiced != value)
                {
                    _totalCallbacksServiced = value;
                    OnPropertyChanged("TotalCallbacksServiced");
                }
            }
        }

        public int TotalCallbacksFailed
        {
            get
            {
                if (!_available)
                {
                    return NotAvailable;
                } 
                return _totalCallbacksFailed;
            }
            private set
            {
                if (_totalCallbacksFailed != value)
                {
                    _totalCallbacksFailed = value;
                    OnPropertyChanged("TotalCallbacksFailed");
                }
            }
        }
        public int NoOfCallsWaiting
        {
            get
            {
                if (!_available)
                {
                    return NotAvailable; 
                } 
                return _noOfCallsWaiting;
            }
            set
            {
                if (_noOfCallsWaiting != value)
                {
                    _noOfCallsWaiting = value;
                    OnPropertyChanged("NoOfCallsWaiting");
                }
            }
        }

        /// <summary>
        /// Not guarded by Available, unlike the other counts, so it keeps showing the stored value
        /// while the queue is unavailable.
        /// </summary>
        public int CurCallsServicing
        {
            get { return _curCallsServicing; }
            private set
            {
                if (_curCallsServicing != value)
                {
                    _curCallsServicing = value;
                    OnPropertyChanged("CurCallsServicing");
                }
            }
        }

        public int LongestWaitingTimeSecs
        {
            get { return _longestWaitingTimeSecs; }
            set
            {
                if (_longestWaitingTimeSecs != value)
                {
                    _longestWaitingTimeSecs = value;
                    OnPropertyChanged("LongestWaitingTimeSecs");
                }
            }
        }

        /// <summary>
        /// Reads the fields directly, so Available has no effect here. Integer division truncates:
        /// 125 s over 2 serviced calls gives 62. The zero check avoids a DivideByZeroException
        /// before any call is serviced.
        /// </summary>
        public int AverageTalkTimeSecs
        {
            get
            {
                if (_totalCallsServiced == 0)
                    return 0;
                return _totalTalkTimeSecs / _totalCallsServiced;
            }
        }

        /// <summary>
        /// Same scheme with TotalWaitingCalls as the divisor. For example, 300 s of waiting over 4
        /// incoming calls gives 75.
        /// </summary>
        public int AverageWaitTimeSecs
        {
            get
            {
                if (_totalWaitingCalls == 0)
                    return 0;
                return _totalWaitTimeSecs / _totalWaitingCalls;
            }
        }

        /// <summary>
        /// The times as the tooltips show them (m:ss, h:mm:ss from an hour); empty while not
        /// available.
        /// </summary>
        public string LongestWaitingTimeString
        {
            get { return FormatSeconds(LongestWaitingTimeSecs); }
        }

        public string AverageWaitTime
        {
            get { return FormatSeconds(AverageWaitTimeSecs); }
        }

        public string AverageTalkTime
        {
            get { return FormatSeconds(AverageTalkTimeSecs); }
        }

        /// <summary>
        /// Uses total hours, not the Hours component, so a value of a day or more still shows its
        /// full hour count. Examples: 125 gives "2:05", and 3725 gives "1:02:05".
        /// </summary>
        private static string FormatSeconds(int seconds)
        {
            if (seconds < 0)
                return string.Empty;
            var time = TimeSpan.FromSeconds(seconds);
            return time.TotalHours >= 1
                ? string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds)
                : string.Format("{0}:{1:00}", time.Minutes, time.Seconds);
        }

        

        public int TotalTalkTimeSecs
        {
            get { return _totalTalkTimeSecs; }
            set
            {
                // The average is derived from this total, so a notification for it is raised
                // alongside.
                if (_totalTalkTimeSecs != value)
                {
                    _totalTalkTimeSecs = value;
                    OnPropertyChanged("TotalTalkTimeSecs");
                    OnPropertyChanged("AverageTalkTimeSecs");
                }
            }
        }

        public int TotalWaitTimeSecs
        {
            get { return _totalWaitTimeSecs; }
            set
            {
                if (_totalWaitTimeSecs != value)
                {
                    _totalWaitTimeSecs = value;
                    OnPropertyChanged("TotalWaitTimeSecs");
                    OnPropertyChanged("AverageWaitTimeSecs");
                }
            }
        }

        public int TotalCallsServiced
        {
            get{
                if (!_available)
                {
                    return NotAvailable;
                }
                return _totalCallsServiced;
            }
            // The setter stores the raw value whatever Available is, and it also announces
            // AverageTalkTimeSecs, which divides by this count.
            set
            {
                if (_totalCallsServiced != value)
                {
                    _totalCallsServiced = value;
                    OnPropertyChanged("TotalCallsServiced");
                    OnPropertyChanged("AverageTalkTimeSecs");
                }
            }
        }

        public int TotalWaitingCalls
        {
            get { return _totalWaitingCalls; }
            // Only stores the value; no change notification is raised for it.
            set
            {
                if (_totalWaitingCalls != value)
                {
                    _totalWaitingCalls = value;
                }
            }
        }

        public int TotalCallsAbandoned
        {
            get
            {
                if (!_available)
                {
                    return NotAvailable; 
                }
                return _totalCallsAbandoned;
            }
            set
            {
                if (_totalCallsAbandoned != value)
                {
                    _totalCallsAbandoned = value;
                    OnPropertyChanged(TotalCallsAbandonedProperty);                    
                }
            }
        }

        /// <summary>
        /// Read straight from the switchboard each time, so there is no local copy to keep in step.
        /// </summary>
        public PresenceColumnOrder SortMode
        {
            get { return _switchboard.SortMode; }
        }

        public bool IsParticipating
        {
            get { return _isParticipating; }
            set
            {
                if (_isParticipating != value)
                {
                    _isParticipating = value;
                    OnPropertyChanged("IsParticipating");
                }
            }
        }

        public bool IsProfessionalLicense
        {
            get { return _isProfessionalLicense; }
            set
            {
                if (_isProfessionalLicense != value)
                {
                    _isProfessionalLicense = value;
                    OnPropertyChanged("IsProfessionalLicense");
                }
            }
        }

        /// <summary>
        /// Disposes and clears each active call and each member, then detaches from the
        /// switchboard. Without that last step the switchboard would keep a reference to this
        /// object and keep forwarding sort-mode changes to the disposed members.
        /// </summary>
        public void Dispose()
        {
            foreach (var activeCall in _activeCalls)
            {
                activeCall.Dispose();
            }
            _activeCalls.Clear();
            foreach (var member in _queueMembers)
            {
                member.Dispose();
            }
            _queueMembers.Clear();
            _switchboard.PropertyChanged -= _switchboard_PropertyChanged;
        }

        /// <summary>
        /// Lets each member react to the new sort order itself; this class keeps no ordering of its
        /// own.
        /// </summary>
        private void OnSortModeChanged()
        {
            foreach (var queueMember in QueueMembers)
            {
                queueMember.OnSortModeChanged();
            }
        }
    }
}
