/*
 * Relays item property changes as Replace collection changes at the item's index, raised between
 * EventItemUpdating and EventItemUpdated. It also serves as the factory that WPF asks for a
 * collection view of this list. Both constructors attach the same handler to the inherited
 * ItemPropertyChanged event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace _soldeLin.Collections
{
	/// <summary>
	///  Data collection that is using INotifyChanged to signal replacements
	/// </summary>
	/// <typeparam name="T">item type</typeparam>
    public class ValueObservableCollection<T> : ItemObservableCollection<T>, ICollectionViewFactory
		where T : INotifyPropertyChanged
	{
		public delegate void ReplaceDelegate(object sender, ItemReplacedArg args);
		public event ReplaceDelegate EventItemUpdating;
		public event ReplaceDelegate EventItemUpdated;

		public ValueObservableCollection()
		{
			ItemPropertyChanged += ValueObservableCollection_ItemPropertyChanged;
		}
		public ValueObservableCollection(IEnumerable<T> collection) : base(collection)
		{
			ItemPropertyChanged += ValueObservableCollection_ItemPropertyChanged;
		}
		void ValueObservableCollection_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            //notify all if present
            if (EventItemUpdating != null) EventItemUpdating(this, new ItemReplacedArg { Item = (T)sender });

		    // Passing the item as both old and new lets the base OnCollectionChanged unsubscribe
		    // and then resubscribe it, so the item stays watched exactly once.
		    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, sender, sender, IndexOf((T)sender)));

            if (EventItemUpdated != null) EventItemUpdated(this, new ItemReplacedArg { Item = (T)sender });
        }

		public class ItemReplacedArg : EventArgs
		{
            public T Item { get; set; } 
		}

        public ICollectionView CreateView()
        {
            // Each call returns a new view wrapping this collection.
            return new ListCollectionViewEx(this);
        }

	}
}
