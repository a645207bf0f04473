using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace _soldeLin.Collections
{
	/// <summary>
	/// Implementation of ObservableCollection that supports range update
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class RangeObservableCollection<T> : ObservableCollection<T>
	{
		private const int MIN_ITEMS_TO_BULK_REMOVE = 100;

		public RangeObservableCollection()
		{
		}

		public RangeObservableCollection(IEnumerable<T> collection)
			: base(collection)
		{
		}

		/// <summary>
		/// Adds one by one, so one Add notification is raised per item.
		/// </summary>
		public void AddFew(IEnumerable<T> collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}

			foreach (var i in collection)
			{
				Add(i);
			}
		}

		/// <summary>
		/// Writes to the inner list without per-item events, then raises a single Reset; an empty
		/// input leaves the list empty and still resets.
		/// </summary>
		public void AssignRange(IEnumerable<T> collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}

			OnItemsSilentlyChanged(Items, null);
			Items.Clear();
			foreach (var item in collection)
			{
				Items.Add(item); //notification is turned off, so we can do it in this way
			}
			OnItemsSilentlyChanged(null, Items);

			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

        /// <summary>
        /// Below 100 items each Remove raises its own event; from 100 up, matches are removed
        /// silently and one Reset follows.
        /// </summary>
        public void RemoveRange(IList<T> collection)
        {
            if (collection.Count < MIN_ITEMS_TO_BULK_REMOVE)
            {
                foreach (var item in collection)
                {
                    Remove(item);
                }
            }
            else
            {
                // In the hashed path every copy of a matching value is removed, while the per-item
                // path removes only the first copy per entry.
                var hash = new HashSet<T>(collection);
                var removed = new List<T>();
                //slow                
                var i = 0;
                while (i < Items.Count)
                {
                    if (hash.Contains(Items[i]))
                    {
                        removed.Add(Items[i]);
                        Items.RemoveAt(i);
                        // The index is not advanced after a removal because the next item has
                        // shifted into position i.
                        continue;
                    }
                    i++;
                }

                OnItemsSilentlyChanged(removed, null);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Told of the items that AssignRange and the bulk RemoveRange take out or put in without
        /// per-item events, as their Reset carries no items.
        /// </summary>
        protected virtual void OnItemsSilentlyChanged(IEnumerable<T> oldItems, IEnumerable<T> newItems)
        {
        }
    }
}
