/*
 * Holds one local call connection as a bindable object whose backed properties each report their
 * own change by name through OnPropertyChanged from BaseNotifyPropertyChanged. The constructor
 * fills the call's identity and state through the setters, so each of its assignments except
 * DeviceContact and Tag3CX also calls OnPropertyChanged. Properties it does not set keep their
 * defaults: IsIncoming, WasCallEstablished and IsRecordingOn false, CallTimeSpan zero,
 * CallEstablishedTime the default DateTime, and the slot number Biz.INVALID_INDEX. CallID and
 * CallIdStr have private setters, so outside code can read them but not change them after
 * construction.
 */
using System;
using _soldeLin.Interfaces;
using MyPhone.Notifications;
using DateTime = System.DateTime;

namespace _soldeLin.Model
{
    public class MyPhoneLocalConnection
        : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// deviceContact and tag3cx are optional and default to null; every other value must come
        /// from the caller.
        /// </summary>
        public MyPhoneLocalConnection(
            int id, int callId, string otherPartyDisplayName, string otherPartyCallID,
            DateTime callStartTime, LocalConnectionState connectionState, string ownerDn,
            DnType ownerDNType, int callCapabilities, string callIdStr,
            string deviceContact = null, string tag3cx = null)
        {
            ID = id;
            CallID = callId;
            OtherPartyDisplayName = otherPartyDisplayName;
            OtherPartyCallerID = otherPartyCallID;
            CallStartTime = callStartTime;
            State = connectionState;
            OwnerDN = ownerDn;
            OwnerDNType = ownerDNType;
            CallCapabilities = callCapabilities;
            CallIdStr = callIdStr;
            DeviceContact = deviceContact;
            Tag3CX = tag3cx;
        }

        private int _id;
        private int _callId;
        private string _otherPartyDisplayName;
        private string _otherPartyCallerId;
        private string _ownerDn;
        private DateTime _callStartTime;
        private DateTime _callEstablishedTime;
        private LocalConnectionState _connectionState;
        private DnType _ownerDNType;
        private DnType _otherPartyDnType;
        private bool _wasCallEstablished;
        private TimeSpan _ts;
        private bool _isIncoming;
        /// <summary>
        /// The constructor never sets this, so it stays Biz.INVALID_INDEX until AllotedSlotNumber
        /// is assigned.
        /// </summary>
        private int _allocatedCallSlotNumber = Biz.INVALID_INDEX;
        private int _callCapabilities;
        private string _callIdStr;
        /// <summary>
        /// Backs IsRecordingOn, which is kept apart from the Recording auto-property below; setting
        /// one does not change the other.
        /// </summary>
        private bool _isRecordingOn;

        /// <summary>
        /// The names passed to OnPropertyChanged are string literals, so renaming a property means
        /// editing its string as well.
        /// </summary>
        public bool IsRecordingOn
        {
            get { return _isRecordingOn; }
            set { _isRecordingOn = value; OnPropertyChanged("IsRecordingOn"); }
        }

        public int CallCapabilities
        {
            get { return _callCapabilities; }
            set { _callCapabilities = value; OnPropertyChanged("CallCapabilities"); }
        }

        public bool IsIncoming
        {
            get { return _isIncoming; }
            set { _isIncoming = value; OnPropertyChanged("IsIncoming");}
        }

        /// <summary>
        /// Unlike the other setters, this one compares first, so assigning the same TimeSpan again
        /// raises no CallTimeSpan notification.
        /// </summary>
        public TimeSpan CallTimeSpan
        {
            get { return _ts;} 
            set
            {
                if (_ts != value)
                {
                    _ts = value;
                    OnPropertyChanged("CallTimeSpan");
                }
            }
        }

        public string OwnerDN
        {
            get { return _ownerDn; }
            set
            {
                _ownerDn = value;
                OnPropertyChanged("OwnerDN");
            }
        }

        public DnType OwnerDNType
        {
            get { return _ownerDNType; }
            set
            {
                _ownerDNType = value;
                OnPropertyChanged("OwnerDNType");
            }
        }

        public DnType OtherPartyDNType
        {
            get { return _otherPartyDnType; }
            set
            {
                _otherPartyDnType = value;
                OnPropertyChanged("OtherPartyDNType");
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

        public int CallID
        {
            get { return _callId; }
            private set
            {
                _callId = value;
                OnPropertyChanged("CallID");
            }
        }

        public string OtherPartyDisplayName
        {
            get { return _otherPartyDisplayName; }
            set
            {
                _otherPartyDisplayName = value;
                OnPropertyChanged("OtherPartyDisplayName");
            }
        }

        public string OtherPartyCallerID
        {
            get { return _otherPartyCallerId; }
            set
            {
                _otherPartyCallerId = value;
                OnPropertyChanged("OtherPartyCallerID");
            }
        }

        public DateTime CallStartTime
        {
            get { return _callStartTime; }
            set
            {
                _callStartTime = value;
                OnPropertyChanged("CallStartTime");
            }
        }

        public DateTime CallEstablishedTime
        {
            get { return _callEstablishedTime; }
            set
            {
                _callEstablishedTime = value;
                OnPropertyChanged("CallEstablishedTime");
            }
        }

        public int AllotedSlotNumber
        {
            get { return _allocatedCallSlotNumber; }
            set { _allocatedCallSlotNumber = value; OnPropertyChanged("AllotedSlotNumber");}
        }

        /// <summary>
        /// State is replaced wholesale; the setter does not check the move from the old state to
        /// the new one.
        /// </summary>
        public LocalConnectionState State
        {
            get { return _connectionState; }
            set
            {
                _connectionState = value;
                OnPropertyChanged("State");
            }
        }

        public bool WasCallEstablished
        {
            get { return _wasCallEstablished; }
            set{
                _wasCallEstablished = value;
                OnPropertyChanged("WasCallEstablished");
            }
        }

        /// <summary>
        /// CallIdStr is a separate string identifier beside the integer CallID; the constructor
        /// sets both independently and neither is derived from the other.
        /// </summary>
        public string CallIdStr
        {
            get { return _callIdStr; }
            private set
            {
                _callIdStr = value;
                OnPropertyChanged("CallIdStr");
            }
        }

        /// <summary>
        /// The call's tag, the same the engine call gives by getTag3CX: joins the server's
        /// connection to the SIP call.
        /// </summary>
        public string Tag3CX { get; set; }

        /// <summary>
        /// The contact of the device that holds this connection, as the server gives it.
        /// </summary>
        public string DeviceContact { get; private set; }

        /// <summary>
        /// The server records the call (its connection's Recording), possibly paused
        /// (RecordingPaused): the dial pad's record button shows and toggles these.
        /// </summary>
        public bool Recording { get; set; }

        /// <summary>
        /// Like Recording, Tag3CX and DeviceContact, this is an auto-property: assigning it calls
        /// no OnPropertyChanged, unlike the backed properties above.
        /// </summary>
        public bool RecordingPaused { get; set; }
    }
}
