/*
 * View model for a dialog that picks which queues the wallboard shows and edits its two custom
 * messages. The constructor copies the messages and wraps each queue, marking it selected unless
 * its ID is in the wallboard's excluded list. Edits stay local until Apply writes the messages,
 * passes the selected and unselected IDs to UpdateExcludedIds, and then copies the resulting
 * excluded IDs onto the queue statistics.
 */
using System.Collections.Generic;
using System.Linq;
using _soldeLin.MyPhoneClient.Queue;
using _soldeLin.ViewModel.Wallboard;

namespace _soldeLin.Views.Switchboard
{
    public class WallboardQueuesDialogVM
    {
        private readonly IQueuesVM _queuesVM;
        private readonly IWallboardVM _wallboard;

        public IList<WallboardQueue> Queues { get; set; }
        public string CustomMessage1 { get; set; }
        public string CustomMessage2 { get; set; }

        public WallboardQueuesDialogVM(IQueuesVM queuesVM, IWallboardVM wallboard)
        {
            _wallboard = wallboard;
            CustomMessage1 = _wallboard.CustomMessage1;
            CustomMessage2 = _wallboard.CustomMessage2;

            _queuesVM = queuesVM;
            // ToList takes a snapshot, so queues added afterwards do not appear in the dialog.
            Queues = _queuesVM.QueueInfo
                .Select(q => new WallboardQueue(q) { IsSelected = !_wallboard.ExcludedQueueIds.Contains(q.ID) })
                .ToList();
        }

        public void Apply()
        {
            // Both sequences are lazy and are evaluated against IsSelected only when
            // UpdateExcludedIds enumerates them.
            var includedIds = GetQueuesIds(true);
            var excludedIds = GetQueuesIds(false);

            _wallboard.CustomMessage1 = CustomMessage1;
            _wallboard.CustomMessage2 = CustomMessage2;
            _wallboard.UpdateExcludedIds(includedIds, excludedIds);
            // Must follow UpdateExcludedIds, so the statistics receive the updated excluded list.
            _queuesVM.WallboardQueuesStatistic.ExcludedQueueIds = _wallboard.ExcludedQueueIds;
        }

        private IEnumerable<int> GetQueuesIds(bool thatIsSelected)
        {
            return Queues
                .Where(vm => vm.IsSelected == thatIsSelected)
                .Select(vm => vm.Queue.ID);
        }

        /// <summary>
        /// Pairs one queue with the dialog's selection state for it.
        /// </summary>
        public class WallboardQueue
        {
            private readonly IQueueInfo _queue;

            public WallboardQueue(IQueueInfo queue)
            {
                _queue = queue;
            }

            public bool IsSelected { get; set; }
            public IQueueInfo Queue { get { return _queue; } }
        }
    }
}
