using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using _soldeLin.MyPhoneClient.Queue;

namespace _soldeLin.ViewModel.Queue
{
    /// <summary>
    /// The queue panel's folders (Root.Items), each a set of queue placeholders. Every queue of the
    /// user's state has one placeholder: a new queue goes into the first folder, a removed queue
    /// leaves its folder, and a folder left empty goes away.
    /// </summary>
    public class QueueCollectionsVM
    {
        private static QueueCollectionsVM _instance;

        public static QueueCollectionsVM Instance
        {
            get { return _instance ?? (_instance = new QueueCollectionsVM()); }
        }

        public class RootSet
        {
            private readonly ObservableCollection<QueuePlaceholderSet> _items = new ObservableCollection<QueuePlaceholderSet>();

            public ObservableCollection<QueuePlaceholderSet> Items
            {
                get { return _items; }
            }
        }

        private readonly RootSet _root = new RootSet();
        private IQueuesVM _queues;

        /// <summary>
        /// Follows the queues of the current profile's state, and of the next one when the profile
        /// changes.
        /// </summary>
        private QueueCollectionsVM()
        {
            DialPadOperationsVM.Instance.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "CurrentUserProfileInfo")
                    AttachCurrentProfile();
            };
            AttachCurrentProfile();
        }

        private void AttachCurrentProfile()
        {
            var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
            Attach(profile != null ? profile.Queues : null);
        }

        public RootSet Root
        {
            get { return _root; }
        }

        private void Attach(IQueuesVM queues)
        {
            if (_queues != null)
            {
                var old = _queues.QueueInfo as INotifyCollectionChanged;
                if (old != null)
                    old.CollectionChanged -= Queues_CollectionChanged;
            }
            _queues = queues;
            if (_queues != null)
            {
                var current = _queues.QueueInfo as INotifyCollectionChanged;
                if (current != null)
                    current.CollectionChanged += Queues_CollectionChanged;
            }
            Synchronize();
        }

        private void Queues_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Synchronize();
        }

        private void Synchronize()
        {
            var queues = _queues != null ? _queues.QueueInfo.OfType<QueueInfo>().ToList() : new System.Collections.Generic.List<QueueInfo>();

            foreach (var set in _root.Items.ToList())
            {
                foreach (var placeholder in set.Items.Where(p => !queues.Contains(p.Queue)).ToList())
                {
                    placeholder.Queue = null;
                    set.Items.Remove(placeholder);
                }
                if (set.Items.Count == 0)
                    _root.Items.Remove(set);
            }

            var placed = _root.Items.SelectMany(s => s.Items).Select(p => p.Queue).ToList();
            foreach (var queue in queues.Where(q => !placed.Contains(q)))
            {
                if (_root.Items.Count == 0)
                    _root.Items.Add(new QueuePlaceholderSet(NewSetName()));
                _root.Items[0].Items.Add(new QueuePlaceholder { Queue = queue });
            }
        }

        private QueuePlaceholderSet FindSet(QueuePlaceholder placeholder)
        {
            return _root.Items.FirstOrDefault(s => s.Items.Contains(placeholder));
        }

        private string NewSetName()
        {
            int number = _root.Items.Count + 1;
            while (_root.Items.Any(s => s.Name == number.ToString()))
                number++;
            return number.ToString();
        }

        /// <summary>
        /// Takes the placeholder out of its folder into a new folder of its own.
        /// </summary>
        public void MoveToNewSet(QueuePlaceholder placeholder)
        {
            var source = FindSet(placeholder);
            if (source == null)
                return;
            var set = new QueuePlaceholderSet(NewSetName());
            _root.Items.Add(set);
            MoveToSpecificSet(placeholder, set, 0);
        }

        /// <summary>
        /// Moves the placeholder into another folder at the position (-1 or past the end: last).
        /// Refused (false) when the placeholder is in no folder, the target is not one of the
        /// folders or takes no more queues.
        /// </summary>
        public bool MoveToSpecificSet(QueuePlaceholder placeholder, QueuePlaceholderSet set, int position)
        {
            var source = FindSet(placeholder);
            if (source == null || set == null || !_root.Items.Contains(set) || !set.CanAddItem())
                return false;
            if (source == set)
                return true;

            source.Items.Remove(placeholder);
            if (position < 0 || position > set.Items.Count)
                position = set.Items.Count;
            set.Items.Insert(position, placeholder);

            if (source.Items.Count == 0)
                _root.Items.Remove(source);
            return true;
        }
    }
}
