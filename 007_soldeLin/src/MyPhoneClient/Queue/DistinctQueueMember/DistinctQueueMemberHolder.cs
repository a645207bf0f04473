using System.Collections.Generic;
using System.Collections.ObjectModel;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Switchboard;

namespace _soldeLin.MyPhoneClient.Queue.DistinctQueueMember
{
    /// <summary>
    /// The agents of all the user's queues, one entry per extension however many queues it is in:
    /// kept as the queues add and remove their members.
    /// </summary>
    public class DistinctQueueMemberHolder : IDistinctQueueMemberHolder
    {
        private readonly IDistinctUserPresenceSource _presenceSource;
        private readonly IQueuesVM _queues;
        /// <summary>
        /// Keyed by ExtensionNumber. This dictionary and _distinctMembers always hold the same
        /// members and must change together.
        /// </summary>
        private readonly Dictionary<string, DistinctQueueMemberVM> _byExtension = new Dictionary<string, DistinctQueueMemberVM>();
        private readonly ObservableCollection<IDistinctQueueMemberVM> _distinctMembers = new ObservableCollection<IDistinctQueueMemberVM>();

        public DistinctQueueMemberHolder(IDistinctUserPresenceSource presenceSource, SwitchboardVM switchboard, IResourceLoader source, IQueuesVM queues)
        {
            _presenceSource = presenceSource;
            _queues = queues;
            // Dispose removes these handlers. Until then the queues keep this holder reachable.
            _queues.QueueMemberAdded += Queues_QueueMemberAdded;
            _queues.QueueMemberRemoved += Queues_QueueMemberRemoved;
        }

        public ObservableCollection<IDistinctQueueMemberVM> DistinctMembers
        {
            get { return _distinctMembers; }
        }

        public void Dispose()
        {
            _queues.QueueMemberAdded -= Queues_QueueMemberAdded;
            _queues.QueueMemberRemoved -= Queues_QueueMemberRemoved;
            // Members are disposed before the lists are cleared.
            foreach (var member in _byExtension.Values)
                member.Dispose();
            _byExtension.Clear();
            _distinctMembers.Clear();
        }

        private void Queues_QueueMemberAdded(object sender, QueueMemberEventArgs e)
        {
            var qm = e.QueueMember;
            // Every added member gets the presence for its extension, even when that extension is
            // already held.
            qm.DistinctPresence = _presenceSource.GetDistinctUser(qm.ExtensionNumber);
            DistinctQueueMemberVM member;
            if (_byExtension.TryGetValue(qm.ExtensionNumber, out member))
            {
                member.AddQueueMember(qm);
                return;
            }
            member = new DistinctQueueMemberVM(qm, _presenceSource);
            _byExtension[qm.ExtensionNumber] = member;
            _distinctMembers.Add(member);
        }

        private void Queues_QueueMemberRemoved(object sender, QueueMemberEventArgs e)
        {
            var qm = e.QueueMember;
            DistinctQueueMemberVM member;
            // A removal for an extension not held is ignored.
            if (!_byExtension.TryGetValue(qm.ExtensionNumber, out member))
                return;
            member.RemoveQueueMember(qm);
            // The entry stays while any queue still has this extension. It goes only when the last
            // one leaves.
            if (member.HasAnyMembers())
                return;
            _byExtension.Remove(qm.ExtensionNumber);
            _distinctMembers.Remove(member);
            member.Dispose();
        }
    }
}
