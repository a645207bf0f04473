/*
 * Tracks whether missed or abandoned calls are still unseen and exposes a combined Notify flag for
 * binding. Either setter raises change events for itself and for Notify only when its value really
 * changes. Any true assignment records that kind in LastChangedProperty, even if the flag was
 * already true. Clearing a flag never resets LastChangedProperty.
 */
namespace _soldeLin.MyPhoneClient
{
    public class CallNotificationsVM : Interfaces.BaseNotifyPropertyChanged, ICallNotificationsVM
    {
        public enum LastChanged
        {
            Unknown,
            MissedCalls,
            AbandonedCalls
        };

        bool _unseenMissedCalls;
        bool _unseenAbandonedCalls;
        /// <summary>
        /// Starts as Unknown, the enum's default, and stays there until one of the flags is set to
        /// true.
        /// </summary>
        LastChanged _lastChangedProperty;

        public LastChanged LastChangedProperty
        {
            get { return _lastChangedProperty; }
        }

        public bool UnseenMissedCalls
        {
            set
            {
                if (_unseenMissedCalls != value)
                {
                    _unseenMissedCalls = value;
                    this.OnPropertyChanged("UnseenMissedCalls");
                    // Notify is computed from both flags, so its listeners must hear about a
                    // change to either one.
                    this.OnPropertyChanged("Notify");
                }

                // This sits outside the change check, so setting true again still moves
                // LastChangedProperty. For example, setting missed, then abandoned, then missed to
                // true leaves MissedCalls.
                if (_unseenMissedCalls)
                {
                    _lastChangedProperty = LastChanged.MissedCalls;
                }
            }

            get
            {
                return _unseenMissedCalls;
            }
        }

        public bool UnseenAbandonedCalls
        {
            set
            {
                if (_unseenAbandonedCalls != value)
                {
                    _unseenAbandonedCalls = value;
                    this.OnPropertyChanged("UnseenAbandonedCalls");
                    this.OnPropertyChanged("Notify");
                }

                if (_unseenAbandonedCalls)
                {
                    _lastChangedProperty = LastChanged.AbandonedCalls;
                }
            }

            get
            {
                return _unseenAbandonedCalls;
            }
        }

        public bool Notify
        {
            get
            {
                return _unseenAbandonedCalls || _unseenMissedCalls;
            }
        }
    }
}
