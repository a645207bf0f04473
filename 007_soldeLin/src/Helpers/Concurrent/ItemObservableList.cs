using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace _soldeLin.Helpers.Concurrent
{
    /// <summary>
    /// ObservableList that also passes on the PropertyChanged of the items it holds as
    /// ItemPropertyChanged (sender: the item).
    /// </summary>
    public class ItemObservableList<T> : ObservableList<T>, IItemObservableList<T>
        where T : INotifyPropertyChanged
    {
        private readonly List<T> _watched = new List<T>();

        public event PropertyChangedEventHandler ItemPropertyChanged;

        /// <summary>
        /// Runs under the list's write lock: the items added are watched, the ones removed no
        /// longer; after a clear only what the list holds is watched.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            lock (_watched)
            {
                if (args.Action == NotifyCollectionChangedAction.Reset)
                {
                    Unwatch(_watched.ToArray());
                    Watch(this);
                }
                else
                {
                    Unwatch(args.OldItems);
                    Watch(args.NewItems);
                }
            }
            base.OnCollectionChanged(args);
        }

        private void Watch(IEnumerable items)
        {
            if (items == null)
                return;
            foreach (var item in items)
            {
                if (item is T)
                {
                    var t = (T)item;
                    t.PropertyChanged += Item_PropertyChanged;
                    _watched.Add(t);
                }
            }
        }

        private void Unwatch(IEnumerable items)
        {
            if (items == null)
                return;
            foreach (var item in items)
            {
                if (item is T)
                {
                    var t = (T)item;
                    t.PropertyChanged -= Item_PropertyChanged;
                    _watched.Remove(t);
                }
            }
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var handler = ItemPropertyChanged;
            if (handler != null)
                handler(sender, e);
        }
    }
}
