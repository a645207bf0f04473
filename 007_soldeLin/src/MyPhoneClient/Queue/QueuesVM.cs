/*
 * Turns protobuf `Queues` notifications into the view-model state behind the queue screens.
 * `ProcessNotification` applies each `QueueStat` delta in three places: to a `QueueInfo` in
 * `_queueList` (its fields, statistics, waiting calls and members), to a per-queue
 * `QueueConnectsStorage` that feeds the active-calls view, and to `_waitingCalls`, the raw waiting
 * connections kept for merging. A `FullUpdate` at any level discards what is stored before
 * rebuilding. When members are added or removed, events are raised, and a member whose extension
 * equals the user's number switches that queue's participation flag. `IsParticipating` is
 * recomputed from all queues whenever the list or an item's flag changes.
 */
using _soldeLin.Collections;
using _soldeLin.Interfaces;
using _soldeLin.MyPhoneClient.Queue.DistinctQueueMember;
using _soldeLin.MyPhoneClient.Queue.QueueStatistic;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Switchboard;
using _soldeLin.ViewModel.Wallboard;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace _soldeLin.MyPhoneClient.Queue
{
    /// <summary>
    /// Carries the member that was added or removed through the `QueueMemberAdded` and
    /// `QueueMemberRemoved` events.
    /// </summary>
    public class QueueMemberEventArgs : EventArgs
    {
        public IQueueMember QueueMember { get; private set; }

        public QueueMemberEventArgs(IQueueMember queueMember)
        {
            this.QueueMember = queueMember;
        }
    }

    /// <summary>
    /// Holds service and user queue statistics. 
    /// </summary>
    public class QueuesVM : BaseNotifyPropertyChanged, IQueuesVM
    {
        public event EventHandler<QueueMemberEventArgs> QueueMemberAdded;
        public event EventHandler<QueueMemberEventArgs> QueueMemberRemoved;

        /// <summary>
        /// Cached result of "any queue reports participation", refreshed by
        /// `CalculateIsParticipating`.
        /// </summary>
        bool _isParticipating;
        bool _isProfessionalLicense;
        readonly ICallNotificationsVM _notifications;
        readonly IActiveCallsVM _activeCalls;
        readonly SwitchboardVM _switchboard;
        readonly IWallboardVM _wallboard;
        readonly ItemObservableCollection<IQueueInfo> _queueList;
        readonly ItemObservableCollection<INotifyPropertyChanged> _extendedQueueList;
        /// <summary>
        /// Raw waiting connections from every queue, keyed by connection id, so later `Updated`
        /// deltas can be merged into the stored object.
        /// </summary>
        readonly Dictionary<int, LocalConnection> _waitingCalls;
        readonly Dictionary<int, Dictionary<int, LocalConnection>> _polling_cons;
        /// <summary>
        /// One connection storage per queue id. Each is created on the first `Updated` or
        /// `FullUpdate` stat for that queue and cleared before it is removed.
        /// </summary>
        readonly Dictionary<int, QueueConnectsStorage> _queuesConnects;
        readonly IDistinctQueueMemberHolder _distinctMembersHolder;
        /// <summary>
        /// Stays false until the first notification with items has been processed. Until then,
        /// abandoned-call changes from the initial load don't mark notifications as unseen.
        /// </summary>
        bool _initialized;
        readonly string _myNumber;
        readonly OverallQueuesStatisticVM _allQueuesStatistic;
        readonly OverallQueuesStatisticVM _wallboardQueuesStatistic;

        public QueuesVM(SwitchboardVM switchboard, IWallboardVM wallboard, IActiveCallsVM activeCalls, ICallNotificationsVM notifications, string myNumber, IResourceLoader source)
        {
            _myNumber = myNumber;
            _switchboard = switchboard;
            _wallboard = wallboard;
            _activeCalls = activeCalls;
            _notifications = notifications;
            _waitingCalls = new Dictionary<int, LocalConnection>();
            _polling_cons = new Dictionary<int, Dictionary<int, LocalConnection>>();
            _queuesConnects = new Dictionary<int, QueueConnectsStorage>();
            _queueList = new ItemObservableCollection<IQueueInfo>();
            _extendedQueueList = new ItemObservableCollection<INotifyPropertyChanged>();
            _queueList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_queueList_CollectionChanged);
            _queueList.ItemPropertyChanged += new PropertyChangedEventHandler(_queueInfo_ItemPropertyChanged);
            _allQueuesStatistic = new OverallQueuesStatisticVM(_queueList);
            // Uses the same queue list as `_allQueuesStatistic`, but takes the wallboard's
            // excluded queue ids, so the two can give different totals.
            _wallboardQueuesStatistic = new OverallQueuesStatisticVM(_queueList)
            {
                ExcludedQueueIds = wallboard.ExcludedQueueIds
            };
            IDistinctUserPresenceSource distinctUsersSource = AllUserPresenceInfoVM.Instance.GetDistinctMembersSource();
            _distinctMembersHolder = new DistinctQueueMemberHolder(distinctUsersSource, _switchboard, source, this);
        }

        public SwitchboardVM Switchboard { get { return _switchboard; } }

        void _queueList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CalculateIsParticipating();
        }

        /// <summary>
        /// Abandoned-call changes only set the notification flag after initial load. Participation
        /// changes on a single queue trigger the same recomputation as list changes.
        /// </summary>
        void _queueInfo_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(_soldeLin.MyPhoneClient.Queue.QueueInfo.NewAbandonedQueueCallProperty))
            {
                if (_initialized)
                    _notifications.UnseenAbandonedCalls = true;
            }
            else if (e.PropertyName.Equals("IsParticipating"))
            {
                CalculateIsParticipating();
            }
        }

        private void CalculateIsParticipating()
        {
            // For example, three queues where only one has `IsParticipating` true gives true. An
            // empty list gives false.
            IsParticipating = _queueList.Any(x => x.IsParticipating);
        }

        public IList<IDistinctQueueMemberVM> DistinctQueueMembers
        {
            get { return this._distinctMembersHolder.DistinctMembers; }
        }

        public IEnumerable<IQueueInfo> QueueInfo
        {
            get { return _queueList; }
        }

        public bool IsParticipating
        {
            get
            {
                return _isParticipating;
            }
            set
            {
                if (_isParticipating != value)
                {
                    _isParticipating = value;
                    OnPropertyChanged("IsParticipating");
                }
            }
        }

        /// <summary>
        /// Returns all QueueInfo + Queues properties
        /// </summary>
        public ItemObservableCollection<INotifyPropertyChanged> QueuesData
        {
            get
            {
                return _extendedQueueList;
            }
        }

        public OverallQueuesStatisticVM AllQueuesStatistic
        {
            get
            {
                return _allQueuesStatistic;
            }
        }

        public OverallQueuesStatisticVM WallboardQueuesStatistic
        {
            get
            {
                return _wallboardQueuesStatistic;
            }
        }

        public bool IsProfessionalLicense
        {
            get
            {
                return _isProfessionalLicense;
            }
            // When enabled, this view model inserts itself at index 0 of `QueuesData`, so the
            // combined list starts with the overall properties. Either way, the new value is
            // passed to every queue. `Contains` guards keep a second insert or a missing remove
            // from happening.
            set
            {
                if (_isProfessionalLicense != value)
                {
                    _isProfessionalLicense = value;
                    if (_isProfessionalLicense)
                    {
                        if (!_extendedQueueList.Contains(this))
                            _extendedQueueList.Insert(0, this);
                    }
                    else
                    {
                        if (_extendedQueueList.Contains(this))
                            _extendedQueueList.Remove(this);
                    }
                    foreach (IQueueInfo queueInfo in _queueList)
                    {
                        queueInfo.IsProfessionalLicense = value;
                    }
                    OnPropertyChanged("IsProfessionalLicense");
                }
            }
        }

        /// <summary>
        /// Only `Queues` messages are handled, and anything else returns at once. A top-level
        /// `FullUpdate` first deletes every queue and clears all storages, so the items that follow
        /// rebuild the state from nothing.
        /// </summary>
        public void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message)
        {
            Queues queues = message as Queues;
            if (queues == null)
                return;
            if (queues.Action == ActionType.FullUpdate)
            {
                var queuesToRemove = _queueList.ToList();
                foreach (var queue in queuesToRemove)
                {
                    DeleteQueue(queue);
                }
                foreach (var storage in _queuesConnects.Values)
                    storage.Clear();
                _queuesConnects.Clear();
            }
            // A full update with null items leaves everything empty and also leaves `_initialized`
            // unchanged.
            if (queues.Items == null)
                return;

            foreach (QueueStat queueStat in queues.Items)
            {
                // Linear search by id. The result is null for a queue not seen before, and each
                // branch checks for that.
                IQueueInfo queueInfo = _queueList.FirstOrDefault(x => x.ID == queueStat.Id.Value);
                switch (queueStat.Action)
                {
                    case ActionType.Updated:
                        if (queueInfo != null)
                        {
                            UpdateQueue(queueInfo, queueStat);
                        }
                        // The storage is updated even when the queue is unknown, because
                        // `UpdateStorage` creates one on demand.
                        UpdateStorage(queueStat);
                        break;
                    case ActionType.Deleted:
                        if (queueInfo != null)
                            DeleteQueue(queueInfo);

                        RemoveStorage(queueStat);
                        break;
                    case ActionType.FullUpdate:
                        if (queueInfo == null)
                        {
                            // New queues take the current license flag, so they match those
                            // already present.
                            queueInfo = new QueueInfo(_switchboard, IsProfessionalLicense);
                            _queueList.Add(queueInfo);
                            _extendedQueueList.Add(queueInfo);
                        }
                        UpdateQueue(queueInfo, queueStat);
                        UpdateStorage(queueStat);
                        break;
                }
            }
            // Set only after all items are applied, so property changes raised during this first
            // pass still count as initial load.
            _initialized = true;
        }

        /// <summary>
        /// An existing storage is emptied on a queue-level `FullUpdate` before the stat is applied.
        /// Otherwise connections missing from the new snapshot would stay in the active-calls view.
        /// </summary>
        private void UpdateStorage(QueueStat queueStat)
        {
            QueueConnectsStorage storage;
            if (!_queuesConnects.TryGetValue(queueStat.Id.Value, out storage))
            {
                storage = new QueueConnectsStorage(_activeCalls);
                _queuesConnects.Add(queueStat.Id.Value, storage);
            }
            else if (queueStat.Action == ActionType.FullUpdate)
                storage.Clear();

            storage.Update(queueStat);
        }

        /// <summary>
        /// Clearing before removal reports the queue's connections as removed, so the active-calls
        /// view drops them.
        /// </summary>
        private void RemoveStorage(QueueStat queueStat)
        {
            QueueConnectsStorage storage;
            if (_queuesConnects.TryGetValue(queueStat.Id.Value, out storage))
            {
                storage.Clear();
                _queuesConnects.Remove(queueStat.Id.Value);
            }
        }

        /// <summary>
        /// Copies only the fields that are present, so a partial `Updated` stat leaves the other
        /// values as they were.
        /// </summary>
        private void UpdateQueue(IQueueInfo queueInfo, QueueStat queueStat)
        {
            if (queueStat.Id != null)
                queueInfo.ID = queueStat.Id.Value;
            if (queueStat.Number != null)
                queueInfo.Number = queueStat.Number;
            if (queueStat.Name != null)
                queueInfo.FullName = queueStat.Name;
            if (queueStat.Available != null)
                queueInfo.Available = queueStat.Available.Value;

            if (queueStat.Stat != null)
                queueInfo.UpdateStat(queueStat.Stat);
            if (queueStat.WaitingCalls != null)
                UpdateWaitingCalls(queueInfo, queueStat);
            if (queueStat.Agents != null)
                UpdateQueueAgents(queueInfo, queueStat);
        }

        /// <summary>
        /// Removal from `_queueList` raises `CollectionChanged`, which recomputes
        /// `IsParticipating`. The queue is disposed last, after its calls and members have been
        /// read.
        /// </summary>
        private void DeleteQueue(IQueueInfo queueInfo)
        {
            _extendedQueueList.Remove(queueInfo);
            _queueList.Remove(queueInfo);

            foreach (var activeCall in queueInfo.ActiveCalls)
                _waitingCalls.Remove(activeCall.ID);

            foreach (var queueMember in queueInfo.QueueMembers)
                OnQueueMemberRemoved(queueMember);

            queueInfo.Dispose();
        }

        /// <summary>
        /// A `FullUpdate` for a call already listed replaces the `QueueActiveCall` object instead
        /// of mutating it. `Updated` and `Deleted` for calls not listed are ignored.
        /// </summary>
        private void UpdateWaitingCalls(IQueueInfo queueInfo, QueueStat queueStat)
        {
            if (queueStat.WaitingCalls.Items == null)
                return;

            foreach (LocalConnection lc in queueStat.WaitingCalls.Items)
            {
                IQueueActiveCall activeCall = queueInfo.ActiveCalls.FirstOrDefault(x => x.ID == lc.Id.Value);
                switch (lc.Action)
                {
                    case ActionType.Updated:
                        if (activeCall != null)
                            UpdateActiveCall(activeCall, lc);
                        break;
                    case ActionType.Deleted:
                        if (activeCall != null)
                            DeleteActiveCall(queueInfo, lc.Id.Value);
                        break;
                    case ActionType.FullUpdate:
                        if (activeCall != null)
                            DeleteActiveCall(queueInfo, lc.Id.Value);
                        activeCall = new QueueActiveCall(queueStat.Id.Value, lc);
                        queueInfo.ActiveCalls.Add(activeCall);
                        // The indexer is used so a repeated `FullUpdate` overwrites the raw
                        // connection instead of throwing.
                        _waitingCalls[lc.Id.Value] = lc;
                        break;
                }
            }
        }

        /// <summary>
        /// `SLABreach` only moves the state to `Breached`. A false or missing value leaves the
        /// current state as it is.
        /// </summary>
        private void UpdateActiveCall(IQueueActiveCall activeCall, LocalConnection lc)
        {
            if (lc.SLABreach != null)
            {
                if (lc.SLABreach.Value)
                {
                    activeCall.State = Helpers.ActiveQueueCallState.Breached;
                }
            }

            if (lc.OtherPartyCallerId != null)
            {
                activeCall.OtherPartyNumber = lc.OtherPartyCallerId;
            }

            LocalConnection existing;
            if (_waitingCalls.TryGetValue(lc.Id.Value, out existing))
            {
                int previousCallCapabilitiesMask = existing.CallCapabilitiesMask.Value;
                // The delta is merged into the stored raw connection so that later deltas build on
                // the complete record.
                JoinTool.Merge(ref existing, lc);
            }
        }

        /// <summary>
        /// Removes the call from the queue's list, disposes it and forgets its raw connection,
        /// keeping `_waitingCalls` in step with the visible calls.
        /// </summary>
        private void DeleteActiveCall(IQueueInfo queueInfo, int id)
        {
            var call = queueInfo.ActiveCalls.FirstOrDefault(x => x.ID == id);
            queueInfo.ActiveCalls.Remove(call);
            call.Dispose();
            _waitingCalls.Remove(id);
        }

        /// <summary>
        /// An agents-level `FullUpdate` deletes every member first. The items that follow then
        /// rebuild the list, and each one also carries its own action.
        /// </summary>
        private void UpdateQueueAgents(IQueueInfo queueInfo, QueueStat queueStat)
        {
            if (queueStat.Agents.Action == ActionType.FullUpdate)
            {
                var queueMembersToRemove = queueInfo.QueueMembers.ToList();
                foreach (var queueMember in queueMembersToRemove)
                    DeleteQueueAgent(queueInfo, queueMember);
            }

            foreach (QueueAgent ag in queueStat.Agents.Items)
            {
                IQueueMember qm = queueInfo.QueueMembers.FirstOrDefault(x => x.ID == ag.Id.Value);
                switch (ag.Action)
                {
                    case ActionType.Updated:
                        if (qm != null)
                            qm.Update(ag);
                        break;
                    case ActionType.Deleted:
                        if (qm != null)
                            DeleteQueueAgent(queueInfo, qm);
                        break;
                    case ActionType.FullUpdate:
                        if (qm != null)
                            DeleteQueueAgent(queueInfo, qm);
                        FullUpdateAgent(ag, queueInfo);
                        break;
                }
            }
        }

        /// <summary>
        /// The member's active call is removed from the queue before the member goes. If the member
        /// is the user, that queue stops participating. `Dispose` comes last, after listeners have
        /// seen the member.
        /// </summary>
        private void DeleteQueueAgent(IQueueInfo queueInfo, IQueueMember qm)
        {
            if (qm.ActiveCall != null)
                queueInfo.ActiveCalls.Remove(qm.ActiveCall);

            queueInfo.QueueMembers.Remove(qm);
            OnQueueMemberRemoved(qm);

            if(IsMyself(qm))
                queueInfo.IsParticipating = false;

            qm.Dispose();
        }

        /// <summary>
        /// The member is fully populated by `Update` before it is added and announced, so event
        /// handlers see complete data.
        /// </summary>
        private void FullUpdateAgent(QueueAgent ag, IQueueInfo queueInfo)
        {
            QueueMember qm = new QueueMember(queueInfo);
            qm.Update(ag);
            queueInfo.QueueMembers.Add(qm);
            OnQueueMemberAdded(qm);
            if(IsMyself(qm))
                queueInfo.IsParticipating = true;
        }

        private void OnQueueMemberAdded(IQueueMember queueMember)
        {
            if (QueueMemberAdded != null)
                QueueMemberAdded(this, new QueueMemberEventArgs(queueMember));
        }

        private void OnQueueMemberRemoved(IQueueMember queueMember)
        {
            if (QueueMemberRemoved != null)
                QueueMemberRemoved(this, new QueueMemberEventArgs(queueMember));
        }

        /// <summary>
        /// Compares the extension number with the user's number using exact string equality.
        /// </summary>
        private bool IsMyself(IQueueMember queueMember)
        {
            return queueMember.ExtensionNumber == _myNumber;
        }
    }
}
