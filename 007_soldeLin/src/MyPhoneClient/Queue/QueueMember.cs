/*
 * Keeps one queue agent's view state in step with the server's agent entries: Update folds each
 * entry into the properties, then raises one change for every property at once. While the agent
 * has a call through the queue, the member owns a QueueActiveCall that also sits in the queue's
 * ActiveCalls list. A new call id replaces that call, and EndActiveCall takes it out of the list
 * and disposes it. The member listens to the queue's property changes from construction until
 * Dispose, so Dispose must run to detach it from the queue and end its call.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.ViewModel;

namespace _soldeLin.MyPhoneClient.Queue
{
    /// <summary>
    /// One agent of a queue as the server reports it: who, logged in to the queue or not, the
    /// statistics of the agent in the queue, and the queue call the agent talks on (kept among the
    /// queue's active calls while it lasts).
    /// </summary>
    public class QueueMember : BaseNotifyPropertyChanged, IQueueMember
    {
        private readonly IQueueInfo _queue;
        private IDistinctUserPresence _distinctPresence;
        /// <summary>
        /// Non-null only while the agent's queue call lasts; the same object is then also in the
        /// queue's ActiveCalls.
        /// </summary>
        private QueueActiveCall _activeCall;

        public QueueMember(IQueueInfo queue)
        {
            _queue = queue;
            QueueID = queue.ID;
            // Unsubscribed in Dispose; until then the queue holds a reference to this member
            // through the handler.
            _queue.PropertyChanged += Queue_PropertyChanged;
        }

        public int ID { get; private set; }
        public int QueueID { get; private set; }
        public string ExtensionNumber { get; private set; }
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public bool Available { get; private set; }
        public bool QueueStatus { get; private set; }
        public string AnsweredCalls { get; private set; }
        public string AbandonedCalls { get; private set; }
        public DateTime TimeRaw { get; private set; }
        public long ElapsedTimeInSeconds { get; private set; }

        public string QueueFullName
        {
            get { return _queue.FullName; }
        }

        /// <summary>
        /// Extension and name in the order the switchboard sorts names.
        /// </summary>
        public string ExtensionFullName
        {
            get
            {
                // Either name part may be null and then adds only a space that the trims remove:
                // extension "101", first name "Ann" and no last name give "101 Ann"; no name at
                // all gives "101".
                var name = _queue.SortMode == PresenceColumnOrder.LastNameFirstName ? LastName + " " + FirstName : FirstName + " " + LastName;
                return (ExtensionNumber + " " + name.Trim()).Trim();
            }
        }

        public IDistinctUserPresence DistinctPresence
        {
            get { return _distinctPresence; }
            set
            {
                _distinctPresence = value;
                OnPropertyChanged("DistinctPresence");
                // ProfileName is read from the presence, so a new presence changes it too.
                OnPropertyChanged("ProfileName");
            }
        }

        public string ProfileName
        {
            get { return _distinctPresence == null || _distinctPresence.Profile == null ? string.Empty : _distinctPresence.Profile.Status; }
        }

        public string QueueStatusString
        {
            get { return QueueStatus ? QueueFullName : string.Empty; }
        }

        /// <summary>
        /// When the agent last logged in to the queue; empty when never.
        /// </summary>
        public string Time
        {
            // TimeRaw stays DateTime.MinValue until Update parses a login time.
            get { return TimeRaw == DateTime.MinValue ? string.Empty : TimeRaw.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// How long the agent has been logged in to the queue in all.
        /// </summary>
        public string ElapsedTime
        {
            // Blank only while neither value was ever set; otherwise TimeSpan formatting, e.g.
            // 3725 seconds gives 01:02:05 and 90000 gives 1.01:00:00.
            get { return TimeRaw == DateTime.MinValue && ElapsedTimeInSeconds == 0 ? string.Empty : TimeSpan.FromSeconds(ElapsedTimeInSeconds).ToString(); }
        }

        public IQueueActiveCall ActiveCall
        {
            get { return _activeCall; }
        }

        public ActiveQueueCallState State
        {
            get { return _activeCall == null ? ActiveQueueCallState.None : _activeCall.State; }
        }

        public string StateString
        {
            get { return _activeCall == null ? string.Empty : _activeCall.StateString; }
        }

        public string OtherPartyName
        {
            get
            {
                if (_activeCall == null)
                    return string.Empty;
                var lc = _activeCall.LocalConnection;
                // The caller id stands in when the server gave no display name.
                return string.IsNullOrEmpty(lc.OtherPartyDisplayName) ? lc.OtherPartyCallerId : lc.OtherPartyDisplayName;
            }
        }

        public ImageSource StatusImage
        {
            get
            {
                // A ringing or connected queue call outranks the login state; a resource missing
                // from the application gives null.
                if (State == ActiveQueueCallState.Connected || State == ActiveQueueCallState.Ringing)
                    return (ImageSource)Application.Current.TryFindResource("imgQueueConnectedCall");
                if (QueueStatus)
                    return (ImageSource)Application.Current.TryFindResource("imgProfStatusAvailable");
                return (ImageSource)Application.Current.TryFindResource("imgStatusNotRegistered");
            }
        }

        /// <summary>
        /// Takes what the agent's entry carries; fields it leaves out keep their value.
        /// </summary>
        public void Update(QueueAgent ag)
        {
            if (ag.Id.HasValue)
                ID = ag.Id.Value;
            if (ag.Number != null)
                ExtensionNumber = ag.Number;
            if (ag.FirstName != null)
                FirstName = ag.FirstName;
            if (ag.LastName != null)
                LastName = ag.LastName;
            if (ag.Available.HasValue)
                Available = ag.Available.Value;
            if (ag.QueueStatus.HasValue)
                QueueStatus = ag.QueueStatus.Value;

            var stat = ag.Stat;
            if (stat != null)
            {
                if (stat.TotalCallsServiced != null)
                    AnsweredCalls = stat.TotalCallsServiced;
                if (stat.TotalTimesCallExpired != null)
                    AbandonedCalls = stat.TotalTimesCallExpired;
                DateTime login;
                // The text is read as UTC and shown in local time; text that does not parse leaves
                // the last login as it was.
                if (stat.LastLogInUtc != null && DateTime.TryParse(stat.LastLogInUtc, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out login))
                    TimeRaw = login.ToLocalTime();
                if (stat.TotalLoggedInTime != null)
                    ElapsedTimeInSeconds = ParseSeconds(stat.TotalLoggedInTime);
            }

            // A missing ActiveCalls list brings no news about the call, so the current one stays.
            if (ag.ActiveCalls != null)
                UpdateActiveCall(ag.ActiveCalls);

            // An empty property name tells bindings that every property may have changed, which
            // covers all the setters above at once.
            OnPropertyChanged(string.Empty);
        }

        public void OnSortModeChanged()
        {
            // Only the shown name depends on the sort mode; an active call keeps the Agent name it
            // was created with.
            OnPropertyChanged("ExtensionFullName");
        }

        public void Dispose()
        {
            _queue.PropertyChanged -= Queue_PropertyChanged;
            EndActiveCall();
        }

        private void UpdateActiveCall(LocalConnections calls)
        {
            // Only the first connection not marked deleted counts, so the agent has at most one
            // queue call at a time.
            var lc = calls.Items.FirstOrDefault(x => x.Action != ActionType.Deleted);
            if (lc == null)
            {
                // With only deletions or no items, the call ends on a full update or when a
                // deletion names the current call's id; deletions of other ids leave it.
                if (calls.Action == ActionType.FullUpdate || calls.Items.Any(x => _activeCall != null && x.Id == _activeCall.ID))
                    EndActiveCall();
                return;
            }

            // A different id means another call: the old one is taken out first so the queue never
            // lists two calls of this agent.
            if (_activeCall == null || _activeCall.ID != lc.Id)
            {
                EndActiveCall();
                _activeCall = new QueueActiveCall(QueueID, lc) { Agent = ExtensionFullName };
                _queue.ActiveCalls.Add(_activeCall);
            }
            if (lc.State.HasValue)
                _activeCall.State = lc.State == LocalConnectionState.Ringing ? ActiveQueueCallState.Ringing : ActiveQueueCallState.Connected;
        }

        private void EndActiveCall()
        {
            // Does nothing when no call is held, so Dispose and the update path can both call it.
            if (_activeCall == null)
                return;
            _queue.ActiveCalls.Remove(_activeCall);
            _activeCall.Dispose();
            _activeCall = null;
        }

        private static long ParseSeconds(string value)
        {
            long seconds;
            // Plain seconds are tried first, so "5" is five seconds, where TimeSpan parsing would
            // read five days; "01:02:05" falls through to TimeSpan and gives 3725; anything else
            // gives 0.
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds))
                return seconds;
            TimeSpan span;
            return TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out span) ? (long)span.TotalSeconds : 0;
        }

        private void Queue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the queue's name feeds this member's properties; other queue changes are
            // ignored here.
            if (e.PropertyName == "FullName")
            {
                OnPropertyChanged("QueueFullName");
                OnPropertyChanged("QueueStatusString");
            }
        }
    }
}
