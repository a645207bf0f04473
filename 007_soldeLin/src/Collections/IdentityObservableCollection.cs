/*
 * Turns a property change on any contained item into a Replace collection change at that item's
 * index. The change is raised between an EventItemUpdating and an EventItemUpdated event, both
 * carrying the item. Each constructor attaches the same handler to the inherited
 * ItemPropertyChanged event, so every instance behaves this way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace _soldeLin.Collections
{
    /// <summary>
    ///  Data collection that is using INotifyIdentityChanged to signal replacements
    /// </summary>
    /// <typeparam name="T">item type</typeparam>
    public class IdentityObservableCollection<T> : IdentityItemObservableCollection<T>
        where T : INotifyPropertyChanged, INotifyIdentityChanged
    {
        public event ReplaceDelegate EventItemUpdating;
        public event ReplaceDelegate EventItemUpdated;

        public IdentityObservableCollection()
        {
            ItemPropertyChanged += IdentityObservableCollection_ItemPropertyChanged;
        }
        public IdentityObservableCollection(IEnumerable<T> collection) : base(collection)
        {
            ItemPropertyChanged += IdentityObservableCollection_ItemPropertyChanged;
        }
        /// <summary>
        /// The sender is cast to T and located with IndexOf. The Replace args give the same object
        /// as both old and new item, so listeners see the slot refreshed rather than the item moved
        /// or swapped.
        /// </summary>
        void IdentityObservableCollection_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //notify all if present
            if (EventItemUpdating != null) EventItemUpdating(this, new ItemReplacedArg { Item = (T)sender });
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, sender, sender, IndexOf((T)sender)));
            if (EventItemUpdated != null) EventItemUpdated(this, new ItemReplacedArg { Item = (T)sender });
        }
        public delegate void ReplaceDelegate(object sender, ItemReplacedArg args);
        public class ItemReplacedArg : EventArgs
        {
            public T Item { get; set; }
        }
    }
}
