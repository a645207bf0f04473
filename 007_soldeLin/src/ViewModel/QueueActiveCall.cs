/*
 * View model for one call in a queue, showing its caller, agent, state label and icon, and a
 * ticking elapsed time. The constructor takes the queue id and a LocalConnection, copies id,
 * caller and start time from it, and sets Waiting or, when SLABreach is true, Breached. Setting
 * the start time starts a one-second dispatcher timer. Its ticks re-raise the elapsed time, state
 * text and state image so bindings refresh. Dispose stops it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using MyPhoneClientChannelNet.PublicAPI;
using _soldeLin.Helpers;
using QueueStatusType = _soldeLin.Helpers.ActiveQueueCallState;

namespace _soldeLin.ViewModel
{
    public class QueueActiveCall : Interfaces.BaseNotifyPropertyChanged, IDisposable, IQueueActiveCall
    {
        int _queueId;
        int _id;
        string _otherPartyNumber;
        string _agent;
        
        DateTime _startedAt;
        QueueStatusType _state;
        readonly object syncRoot = new object();

        private System.Windows.Threading.DispatcherTimer timer;
        private LocalConnection localCon;

        public QueueActiveCall(int queueId, LocalConnection lc)
        {
            this.QueueID = queueId;
            this.LocalConnection = lc;

            // SLABreach null or false leaves the call Waiting; only an explicit true gives
            // Breached.
            QueueStatusType qst = QueueStatusType.Waiting;
            if (lc.SLABreach.HasValue)
            {
                if (lc.SLABreach.Value)
                    qst = QueueStatusType.Breached;
            }
            State = qst;
        }
        
        public LocalConnection LocalConnection
        {
            get { return this.localCon; }
            set
            {
                // Each new connection refreshes ID, OtherPartyNumber and StartedAt from it, so the
                // value must not be null.
                this.localCon = value;

                this.ID = (int)this.localCon.Id;
                this.OtherPartyNumber = this.localCon.OtherPartyCallerId;
                // With no server start time, the current UTC time is used, and it goes through the
                // same server-to-client conversion in StartedAt.
                if (this.localCon.StartedAt != null)
                    this.StartedAt = (DateTime)this.localCon.StartedAt;
                else
                    this.StartedAt = DateTime.UtcNow;
            }
        }


        private void StartTimer()
        {
            // Only one timer is ever created, however often StartedAt is set.
            if (this.timer == null)
            {
                // Ticks run at Background priority on the application's dispatcher, so the
                // callback raises PropertyChanged on the UI thread.
                this.timer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Background, timer_Callback, Application.Current.Dispatcher);
                this.timer.Start();
            }
        }
        private void timer_Callback(object o, EventArgs e)
        {
            this.OnPropertyChanged("StateString");
            this.OnPropertyChanged("StateImage");
            this.OnPropertyChanged("ElapsedTime");
        }


        public DateTime StartedAt
        {
            get { return this._startedAt; }
            set
            {
                // Stored as client local time so ElapsedTime can subtract it from DateTime.Now.
                this._startedAt = App.Channel.ServerSynchronization.ToClientTime(value).ToLocalTime();
                StartTimer();
                OnPropertyChanged("StartedAt");
            }
        }
        public string Agent
        {
            get { return _agent; }
            set
            {
                _agent = value;
                OnPropertyChanged("Agent");
            }
        }
        public int QueueID
        {
            get { return _queueId; }
            set
            {
                _queueId = value;
                OnPropertyChanged("QueueID");
            }
        }
        public int ID
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("ID");
            }
        }
        public string OtherPartyNumber
        {
            get { return _otherPartyNumber; }
            set
            {
                _otherPartyNumber = value;
                OnPropertyChanged("OtherPartyNumber");
            }
        }

        public string ElapsedTime
        {
            // The hh format shows only the hours part of the span, so whole days drop out: 25
            // hours elapsed reads 01:00:00.
            get { return (DateTime.Now - _startedAt).ToString(@"hh\:mm\:ss"); }
        }

        public string StateString
        {
            get 
            {
                // Each resource key must resolve, since ToString is called on the lookup result
                // directly; a Connected call also names its agent.
                switch (this.State)
                {
                    case QueueStatusType.Breached:
                        return Application.Current.TryFindResource("Breached").ToString();
                    case QueueStatusType.Connected:
                        return Application.Current.TryFindResource("Connected").ToString() + " " + Agent; 
                    case QueueStatusType.Waiting:
                        return Application.Current.TryFindResource("Ringing").ToString();
                    default:
                        return string.Empty;
                }
            }
        }

        public ImageSource StateImage
        {
            get 
            {
                switch (State)
                {
                    case QueueStatusType.Breached:
                        return Application.Current.TryFindResource("imgQueueBreachedCall") as ImageSource;
                    case QueueStatusType.Connected:
                        return Application.Current.TryFindResource("imgQueueConnectedCall") as ImageSource;
                    case QueueStatusType.Waiting:
                        return Application.Current.TryFindResource("imgQueueWaitingCall") as ImageSource;
                    default:
                        return null;
                }
            }
        }

        public QueueStatusType State 
        {
            get { return _state; }
            set 
            {
                // Text and image depend on State, so all three are raised together, and only on a
                // real change.
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged("State");
                    OnPropertyChanged("StateString");
                    OnPropertyChanged("StateImage");
                }
            }
        }

        public void Dispose()
        {
            // A running DispatcherTimer stays referenced by its dispatcher, so without Stop it
            // would keep ticking and keep this object alive. After this, LocalConnection returns
            // null.
            lock (this.syncRoot)
            {
                if (this.timer != null)
                    this.timer.Stop();
                this.timer = null;
                this.localCon = null;
            }
        }
    }
}
