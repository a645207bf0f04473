/*
 * Sums the per-queue statistics of a live queue collection into one set of figures, skipping the
 * queues whose IDs are in ExcludedQueueIds. Nothing is cached: each property filters the
 * collection again when read. Any collection change, any item property change or a new exclusion
 * list raises a change for every property, so bindings read them all again.
 */
using System.Collections.Generic;
using System.Linq;
using _soldeLin.Collections;
using _soldeLin.Interfaces;

namespace _soldeLin.MyPhoneClient.Queue.QueueStatistic
{
    /// <summary>
    /// The statistics of all the user's queues together (the wallboard leaves out the queues it
    /// excludes): counts and times summed, averages over the summed calls, the longest wait the
    /// longest of any queue. Read again whenever a queue or the list changes.
    /// </summary>
    public class OverallQueuesStatisticVM : BaseNotifyPropertyChanged, IQueueStatisticVM
    {
        private readonly ItemObservableCollection<IQueueInfo> _queues;
        private IList<int> _excludedQueueIds = new List<int>();
        private bool _available = true;

        public OverallQueuesStatisticVM(ItemObservableCollection<IQueueInfo> queues)
        {
            _queues = queues;
            // Both handlers raise a change for all properties, since one queue's figure can move
            // every total.
            _queues.CollectionChanged += (sender, e) => OnPropertyChanged(string.Empty);
            _queues.ItemPropertyChanged += (sender, e) => OnPropertyChanged(string.Empty);
        }

        public IList<int> ExcludedQueueIds
        {
            get { return _excludedQueueIds; }
            set
            {
                // A null list becomes an empty one, so every queue is counted.
                _excludedQueueIds = value ?? new List<int>();
                OnPropertyChanged(string.Empty);
            }
        }

        public bool Available
        {
            get { return _available; }
            set { SetField(ref _available, value, "Available"); }
        }

        private List<IQueueInfo> Counted
        {
            // A new list on each read; every total below walks the collection once more.
            get { return _queues.Where(x => !_excludedQueueIds.Contains(x.ID)).ToList(); }
        }

        public int TotalCalls { get { return Counted.Sum(x => x.TotalCalls); } }
        public int TotalCallbacksRequested { get { return Counted.Sum(x => x.TotalCallbacksRequested); } }
        public int TotalCallbacksServiced { get { return Counted.Sum(x => x.TotalCallbacksServiced); } }
        public int TotalCallbacksFailed { get { return Counted.Sum(x => x.TotalCallbacksFailed); } }
        public int NoOfCallsWaiting { get { return Counted.Sum(x => x.NoOfCallsWaiting); } }
        public int CurCallsServicing { get { return Counted.Sum(x => x.CurCallsServicing); } }
        public int TotalWaitingCalls { get { return Counted.Sum(x => x.TotalWaitingCalls); } }
        public int TotalCallsServiced { get { return Counted.Sum(x => x.TotalCallsServiced); } }
        public int TotalCallsAbandoned { get { return Counted.Sum(x => x.TotalCallsAbandoned); } }
        public int TotalTalkTimeSecs { get { return Counted.Sum(x => x.TotalTalkTimeSecs); } }
        public int TotalWaitTimeSecs { get { return Counted.Sum(x => x.TotalWaitTimeSecs); } }

        public int AverageTalkTimeSecs
        {
            get
            {
                int serviced = TotalCallsServiced;
                // Integer division over answered calls: 125 seconds of talk over 2 answered calls
                // gives 62; no answered call gives 0.
                return serviced == 0 ? 0 : TotalTalkTimeSecs / serviced;
            }
        }

        public int AverageWaitTimeSecs
        {
            get
            {
                int calls = TotalCalls;
                // Wait time is averaged over all calls, not only answered ones; no call gives 0.
                return calls == 0 ? 0 : TotalWaitTimeSecs / calls;
            }
        }

        public int LongestWaitingTimeSecs
        {
            get
            {
                var counted = Counted;
                // Max of an empty sequence throws, hence 0 when every queue is excluded or there
                // are none.
                return counted.Count == 0 ? 0 : counted.Max(x => x.LongestWaitingTimeSecs);
            }
        }
    }
}
