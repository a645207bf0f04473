/*
 * Keeps one IdentityChanged handler on each held item and turns every identity change into an
 * ItemPropertyChanged raised with the item as sender. Handlers are added and removed on each path
 * by which items enter or leave: the initial collection, collection change events, Clear, and
 * changes the base makes silently.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace _soldeLin.Collections
{
    /// <summary>
    /// Forwards IdentityChanged from every contained item as ItemPropertyChanged, keeping item
    /// subscriptions in step with Add, Remove, Replace and Clear.
    /// </summary>
    public class IdentityItemObservableCollection<T> : RangeObservableCollection<T>, IItemObservableList
        where T : INotifyPropertyChanged, INotifyIdentityChanged
    {
        public event PropertyChangedEventHandler ItemPropertyChanged;

        public IdentityItemObservableCollection()
        {
        }

        public IdentityItemObservableCollection(IEnumerable<T> collection) : base(collection)
        {
            // Subscribes the items the base constructor took in from collection.
            Subscribe(this);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Unsubscribing before subscribing means a Move, whose old and new items are the same
            // item, still ends with exactly one handler on it.
            Unsubscribe(e.OldItems);
            Subscribe(e.NewItems);
            base.OnCollectionChanged(e);
        }

        protected override void ClearItems()
        {
            // A Clear raises a reset whose event carries no old items, so the items are
            // unsubscribed here, before the base drops them.
            Unsubscribe(this);
            base.ClearItems();
        }

        /// <summary>
        /// Changes the base makes without a collection change event still move the handlers.
        /// </summary>
        protected override void OnItemsSilentlyChanged(IEnumerable<T> oldItems, IEnumerable<T> newItems)
        {
            Unsubscribe(oldItems);
            Subscribe(newItems);
        }

        private void Subscribe(IEnumerable list)
        {
            // A null list is skipped; for example, an Add's event has no old items.
            if (list != null)
            {
                foreach (T item in list)
                {
                    item.IdentityChanged += OnItemIdentityChanged;
                }
            }
        }

        private void Unsubscribe(IEnumerable list)
        {
            if (list != null)
            {
                foreach (T item in list)
                {
                    item.IdentityChanged -= OnItemIdentityChanged;
                }
            }
        }

        private void OnItemIdentityChanged(object sender, EventArgs args)
        {
            if (ItemPropertyChanged != null)
            {
                // An empty property name tells listeners that any property of the sender may have
                // changed.
                ItemPropertyChanged(sender, new PropertyChangedEventArgs(string.Empty));
            }
        }
    }
}
