/*
 * Relays PropertyChanged from every contained item through one ItemPropertyChanged event,
 * optionally filtered by property name. Handlers follow membership: OnCollectionChanged drops them
 * from outgoing items and adds them to incoming ones before passing the event on. ClearItems drops
 * them all, and OnItemsSilentlyChanged covers the base class's range operations, whose Reset lists
 * no items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace _soldeLin.Collections
{
    public class ItemObservableCollection<T> : RangeObservableCollection<T>, IItemObservableList
        where T:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler ItemPropertyChanged;
        /// <summary>
        /// Names of the properties to relay; while the list is empty every change is relayed.
        /// </summary>
        private readonly List<string> _liveProperties = new List<string>();


        public ItemObservableCollection()
        {

        }

        /// <summary>
        /// changes to this event will be enumerated
        /// </summary>
        public void  AddLiveProperty(string property)
        {
            _liveProperties.Add(property);
        }
        /// <summary>
        /// Changes to this property will not be enumerated
        /// </summary>
        public void RemoveLiveProperty(string property)
        {
            // List.Remove drops only the first match, so a name added twice stays live until it is
            // removed twice. Removing the last name makes every property live again.
            _liveProperties.Remove(property);
        }

        public ItemObservableCollection(IEnumerable<T> collection) : base(collection)
        {
            // The base constructor copies the items without raising CollectionChanged, so they are
            // subscribed here.
            Subscribe(this);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Unsubscribing before subscribing means a Replace whose old and new item are the same
            // object leaves that item with exactly one handler.
            Unsubscribe(e.OldItems);
            Subscribe(e.NewItems);
            base.OnCollectionChanged(e);
        }

        protected override void ClearItems()
        {
            // Done before the base clear, because the Reset that it raises lists no old items.
            Unsubscribe(this);
            base.ClearItems();
        }

        protected override void OnItemsSilentlyChanged(IEnumerable<T> oldItems, IEnumerable<T> newItems)
        {
            Unsubscribe(oldItems);
            Subscribe(newItems);
        }

        private void Subscribe(IEnumerable list)
        {
            if (list != null)
            {
                foreach (T item in list)
                {
                    item.PropertyChanged += OnItemPropertyChanged;
                }
            }
        }

        private void Unsubscribe(IEnumerable list)
        {
            if (list != null)
            {
                foreach (T item in list)
                {
                    item.PropertyChanged -= OnItemPropertyChanged;
                }
            }
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (ItemPropertyChanged != null)
            {
                if (_liveProperties.Count==0 || _liveProperties.Contains(args.PropertyName))
                {
                    ItemPropertyChanged(sender, args);
                }
            }
        }
    }
}
