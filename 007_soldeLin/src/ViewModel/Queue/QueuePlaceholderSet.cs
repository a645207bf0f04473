using System.Collections.ObjectModel;

namespace _soldeLin.ViewModel.Queue
{
    /// <summary>
    /// One folder (tab) of the queue panel: the queue placeholders shown together, in the order
    /// the user dragged them into.
    /// </summary>
    public class QueuePlaceholderSet
    {
        private readonly ObservableCollection<QueuePlaceholder> _items = new ObservableCollection<QueuePlaceholder>();

        public QueuePlaceholderSet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public ObservableCollection<QueuePlaceholder> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// A folder takes any number of queues; the menus ask before offering it as a target.
        /// </summary>
        public bool CanAddItem()
        {
            return true;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// What a queue row's context menu item acts on: the placeholder and the folder it is offered
    /// for.
    /// </summary>
    public class QueueMenuCommandParameter
    {
        public QueuePlaceholder Placeholder { get; set; }
        public QueuePlaceholderSet Set { get; set; }
    }
}
