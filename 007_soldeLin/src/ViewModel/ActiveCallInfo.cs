using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using MyPhoneClientChannelNet.PublicAPI;
using _soldeLin.MyPhoneClient.ActiveCalls;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// One call of the phone system as the active-calls list shows it: the local connections of
    /// every party of the call (same call id), who calls whom, the state and how long it runs.
    /// Connections arrive and go one by one; the call ends when its last connection is deleted.
    /// </summary>
    public class ActiveCallInfo : Interfaces.BaseNotifyPropertyChanged, IActiveCallInfo
    {
        private static readonly IContactSource _contactSource = new ContactSource();

        private readonly string _myNumber;
        private readonly List<LocalConnection> _connections = new List<LocalConnection>();
        private string _caller;
        private string _callee;
        private DnType _callerType;
        private DnType _calleeType;
        private LocalConnectionState _rawState;
        private ActiveCallState _state;
        private DateTime _startedAt;
        private DispatcherTimer _timer;

        public event EventHandler IdentityChanged;

        public ActiveCallInfo(LocalConnection lc, IResourceLoader source, string myNumber)
        {
            _myNumber = myNumber;
            Update(lc);
        }

        /// <summary>
        /// The name shown for a party: the contact found for the number, or the name the server
        /// gave. True when a name other than the bare number was found.
        /// </summary>
        public static bool FindContact(string number, string defaultName, DnType dnType, string dn, out string name)
        {
            name = _contactSource.FindContact(number, defaultName, dnType, dn);
            if (string.IsNullOrEmpty(name))
            {
                name = number;
                return false;
            }
            return name != number;
        }

        public List<LocalConnection> Connections
        {
            get { return _connections; }
        }

        public string Caller
        {
            get { return _caller; }
            set { SetField(ref _caller, value, "Caller"); }
        }

        public string Callee
        {
            get { return _callee; }
            set { SetField(ref _callee, value, "Callee"); }
        }

        public DnType CallerType
        {
            get { return _callerType; }
        }

        public DnType CalleeType
        {
            get { return _calleeType; }
        }

        public string CallDetails
        {
            get { return string.Format("{0} - {1}", Caller, Callee); }
        }

        public LocalConnectionState RawState
        {
            get { return _rawState; }
            set { SetField(ref _rawState, value, "RawState"); }
        }

        public ActiveCallState State
        {
            get { return _state; }
        }

        public DateTime StartedAt
        {
            get { return _startedAt; }
            set
            {
                SetField(ref _startedAt, value, "StartedAt");
                OnPropertyChanged("Duration");
            }
        }

        public string Duration
        {
            get
            {
                var span = DateTime.Now - _startedAt;
                return span < TimeSpan.Zero ? "00:00:00" : span.ToString(@"hh\:mm\:ss");
            }
        }

        /// <summary>
        /// True when one of the connections is the user's own extension.
        /// </summary>
        public bool IsMyCall
        {
            get { return _connections.Any(x => x.OwnerDn == _myNumber); }
        }

        public bool CanShow
        {
            get { return _connections.Count > 0; }
        }

        /// <summary>
        /// Numbers of the other parties, to call them into a conference.
        /// </summary>
        public List<string> Participants
        {
            get
            {
                var numbers = new List<string>();
                foreach (var lc in _connections)
                {
                    numbers.Add(lc.OwnerDn);
                    numbers.Add(lc.OtherPartyCallerId);
                }
                return numbers.Where(x => !string.IsNullOrEmpty(x) && x != _myNumber).Distinct().ToList();
            }
        }

        /// <summary>
        /// A connection seen before is merged with the update (fields left out keep their
        /// value); a new one is added.
        /// </summary>
        public void Update(LocalConnection lc)
        {
            int index = _connections.FindIndex(x => x.Id == lc.Id);
            if (index < 0)
            {
                _connections.Add(ProtoBuf.Serializer.DeepClone(lc));
            }
            else
            {
                var merged = _connections[index];
                JoinTool.Merge(ref merged, lc);
                _connections[index] = merged;
            }
            Refresh();
        }

        /// <summary>
        /// Removes the connection; true when none is left and the call is over.
        /// </summary>
        public bool Deleted(int id)
        {
            _connections.RemoveAll(x => x.Id == id);
            if (_connections.Count == 0)
            {
                StopTimer();
                return true;
            }
            Refresh();
            return false;
        }

        public void Dispose()
        {
            StopTimer();
        }

        private void Refresh()
        {
            if (_connections.Count == 0)
                return;

            // The first connection says who called whom: on an incoming leg the other party is
            // the caller.
            var first = _connections[0];
            bool incoming = first.IsIncoming ?? false;
            string name;
            if (incoming)
            {
                _callerType = first.OtherPartyType ?? DnType.None;
                FindContact(first.OtherPartyCallerId, first.OtherPartyDisplayName, _callerType, first.OtherPartyDn, out name);
                Caller = name;
                _calleeType = first.OwnerType ?? DnType.None;
                FindContact(first.OwnerDn, first.OwnerDisplayName, _calleeType, first.OwnerDn, out name);
                Callee = name;
            }
            else
            {
                _callerType = first.OwnerType ?? DnType.None;
                FindContact(first.OwnerDn, first.OwnerDisplayName, _callerType, first.OwnerDn, out name);
                Caller = name;
                _calleeType = first.OtherPartyType ?? DnType.None;
                FindContact(first.OtherPartyCallerId, first.OtherPartyDisplayName, _calleeType, first.OtherPartyDn, out name);
                Callee = name;
            }

            // The call is as far as its furthest leg: talking on one leg means the call is talking.
            var states = _connections.Where(x => x.State.HasValue).Select(x => x.State.Value).ToList();
            if (states.Contains(LocalConnectionState.Connected))
                RawState = LocalConnectionState.Connected;
            else if (states.Contains(LocalConnectionState.Ringing))
                RawState = LocalConnectionState.Ringing;
            else if (states.Count > 0)
                RawState = states[0];

            _state = ToActiveCallState();

            var started = _connections.Where(x => x.StartedAt != null).Select(x => (DateTime)x.StartedAt).ToList();
            if (started.Count > 0 && App.Channel != null)
                StartedAt = App.Channel.ServerSynchronization.ToClientTime(started.Min()).ToLocalTime();
            else if (_startedAt == default(DateTime))
                StartedAt = DateTime.Now;

            OnPropertyChanged("CallerType");
            OnPropertyChanged("CalleeType");
            OnPropertyChanged("State");
            OnPropertyChanged("CallDetails");
            OnPropertyChanged("IsMyCall");
            OnPropertyChanged("CanShow");
            IdentityChanged?.Invoke(this, EventArgs.Empty);
            StartTimer();
        }

        private ActiveCallState ToActiveCallState()
        {
            if (_connections.Any(x => x.SLABreach == true))
                return ActiveCallState.Breached;
            switch (RawState)
            {
                case LocalConnectionState.Connected:
                    return ActiveCallState.Connected;
                case LocalConnectionState.Ringing:
                    return _connections.Any(x => x.OwnerType == DnType.Queue) ? ActiveCallState.WaitingInQueue : ActiveCallState.Ringing;
                case LocalConnectionState.Dialing:
                    return ActiveCallState.Dialing;
                case LocalConnectionState.WaitingForNewParty:
                case LocalConnectionState.TryingToTransfer:
                    return ActiveCallState.Connecting;
                default:
                    return ActiveCallState.UnknownState;
            }
        }

        /// <summary>
        /// Once a second the duration is read again by what shows it.
        /// </summary>
        private void StartTimer()
        {
            if (_timer != null || Application.Current == null)
                return;
            _timer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Background,
                (s, e) => OnPropertyChanged("Duration"), Application.Current.Dispatcher);
            _timer.Start();
        }

        private void StopTimer()
        {
            if (_timer == null)
                return;
            _timer.Stop();
            _timer = null;
        }
    }
}
