/*
 * Holds one queue panel's layout settings, which are saved to and read from XML, plus two counters
 * derived from a live QueueInfo. Assigning Queue moves the PropertyChanged subscription from the
 * old queue to the new one, copies the queue number into Id and recomputes the counters. After
 * that, every change on the attached queue recomputes them again. Queue and the derived counters
 * are XmlIgnore, so after loading a queue must be assigned before they hold real values.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using _soldeLin.Interfaces;
using _soldeLin.Model;
using MyPhone.Notifications;
using _soldeLin.MyPhoneClient.Queue;

namespace _soldeLin.ViewModel.Queue
{
    [XmlType("Placeholder")]
    public class QueuePlaceholder : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// These are the public names for the change notifications raised below, so listeners can
        /// compare against them instead of repeating string literals.
        /// </summary>
        public static readonly string QueueProperty = "Queue";
        public static readonly string TotalCallsAbandonedProperty = "TotalCallsAbandoned";
        public static readonly string CallNotifyStateProperty = "CallNotifyState";

        /// <summary>
        /// XmlSerializer leaves out an attribute whose value equals its DefaultValue. The
        /// constructor assigns the same defaults, so an omitted attribute still reads back as 220
        /// rather than 0.
        /// </summary>
        [XmlAttribute("Height")]
        [DefaultValue(220d)]
        public double Height { get; set; }

        [DefaultValue(3d)]
        [XmlAttribute("CallsColumnWidth")]
        public double CallsColumnPart { get; set; }

        [DefaultValue(5d)]
        [XmlAttribute("MembersColumnWidth")]
        public double MembersColumnPart { get; set; }

        [XmlAttribute("Id")]
        public string Id { get; set; }


        private bool _isDetailsVisible = true;

        [XmlAttribute("IsDetailsVisible")]
        [DefaultValue(true)]
        public bool IsDetailsVisible
        {
            get { return _isDetailsVisible; }
            set
            {
                if (value != _isDetailsVisible)
                {
                    _isDetailsVisible = value;
                    OnPropertyChanged("IsDetailsVisible");
                }
            }
        }
        
        

        private QueueInfo _queue;

        [XmlIgnore]
        public QueueInfo Queue
        {
            get { return _queue; }
            set
            {
                if (_queue != value)
                {
                    // Detaching from the previous queue stops its later changes from recalculating
                    // this placeholder after it has been replaced.
                    if (_queue != null)
                    {
                        _queue.PropertyChanged -= _queue_PropertyChanged;
                    }

                    _queue = value;

                    if (_queue != null)
                    {
                        _queue.PropertyChanged += _queue_PropertyChanged;
                        // Id is the serialized key of the placeholder and is taken from the queue
                        // number. Setting Queue to null leaves the last Id in place.
                        Id = _queue.Number;
                    }

                    OnPropertyChanged(QueueProperty);
                    CalculateProperties();
                }
            }
        }

        private QueueMembersLayout _membersLayout = new QueueMembersLayout();

        [XmlElement("Members")]
        public QueueMembersLayout MembersLayout
        {
            get { return _membersLayout; }
            set
            {
                if (value != _membersLayout)
                {
                    _membersLayout = value;
                    OnPropertyChanged("MembersLayout");
                }
            }
        }

        private QueueActiveCallsLayout _callsLayout = new QueueActiveCallsLayout();

        [XmlElement("Calls")]
        public QueueActiveCallsLayout CallsLayout
        {
            get { return _callsLayout; }
            set
            {
                if (value != _callsLayout)
                {
                    _callsLayout = value;
                    OnPropertyChanged("CallsLayout");
                }
            }
        }

        private int _totalCallsAbandoned;

        [XmlIgnore]
        public int TotalCallsAbandoned
        {
            get { return _totalCallsAbandoned; }
            private set
            {
                if (_totalCallsAbandoned != value)
                {
                    _totalCallsAbandoned = value;
                    OnPropertyChanged(TotalCallsAbandonedProperty);
                }
            }
        }

        private int _callNotifyState;

        [XmlIgnore]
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

        void _queue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CalculateProperties();
        }

        public QueuePlaceholder()
        {
            Height = 220;
            CallsColumnPart = 3;
            MembersColumnPart = 5;
        }

        private void CalculateProperties()
        {
            // QueueInfo.NotAvailable is mapped to 0, and so is a missing queue, so the
            // abandoned-call count exposed here is never that marker value.
            TotalCallsAbandoned = _queue != null && _queue.TotalCallsAbandoned != QueueInfo.NotAvailable
                                      ? _queue.TotalCallsAbandoned
                                      : 0;

            // Both setters raise a change only when the value actually differs, so recomputing on
            // every queue event does not flood listeners with notifications.
            CallNotifyState = _queue != null ? _queue.CallNotifyState : 0;
        }
    }
}
