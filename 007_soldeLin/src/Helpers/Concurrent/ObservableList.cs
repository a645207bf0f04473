/*
 * Wraps a List<T> so each change takes a writer lock and most lookups take a reader lock, then
 * raises a collection-change event while that lock is still held. Event delivery is split by
 * subscriber: handlers owned by a WPF dispatcher object on another thread are queued to that
 * dispatcher, and the rest are called directly on the thread making the change. The Insert,
 * Remove, RemoveAt and indexer-setter events also carry the index, so bound views can update one
 * entry at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Threading;

namespace _soldeLin.Helpers.Concurrent
{
    public class ObservableList<T> : IObservableList<T>
    {
        private readonly IList<T> collection = new List<T>();
        /// <summary>
        /// Every Acquire call passes -1 as its timeout, so it waits as long as needed for the lock.
        /// </summary>
        private readonly ReaderWriterLock sync = new ReaderWriterLock();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            if (CollectionChanged == null)
                return;

            // Walks the invocation list one handler at a time so each subscriber can be sent to
            // its own thread, instead of invoking the multicast delegate as a whole.
            foreach (NotifyCollectionChangedEventHandler handler in CollectionChanged.GetInvocationList())
            {
                // A handler whose target is not a DispatcherObject, such as a static method or a
                // plain object, has no thread affinity and runs inline.
                var dispatcherObject = handler.Target as DispatcherObject;
                if (dispatcherObject != null && !dispatcherObject.CheckAccess())
                {
                    // Every action is queued, so the lock is released without waiting for the UI
                    // thread; the dispatcher delivers the events in the order raised.
                    dispatcherObject.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, handler, this, new object[] { args });

                }
                else
                {
                    // Runs synchronously on the calling thread, still inside the writer lock taken
                    // by the method that made the change.
                    handler(this, args);
                }
            }
        }

        public void Add(T item)
        {
            sync.AcquireWriterLock(-1);
            try
            { 
                collection.Add(item);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
            }
            finally
            {
                sync.ReleaseWriterLock();
            }
        }

        public void Clear()
        {
            sync.AcquireWriterLock(-1);
            try
            { 
                collection.Clear();
                // Reset tells listeners to throw away their view of the list and read it again.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            finally
            {
                sync.ReleaseWriterLock();
            }
        }

        public bool Contains(T item)
        {
            sync.AcquireReaderLock(-1);
            try
            {
                return collection.Contains(item);
            }
            finally
            {
                sync.ReleaseReaderLock();
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            sync.AcquireWriterLock(-1);
            try
            {
                collection.CopyTo(array, arrayIndex);
            }
            finally
            {
                sync.ReleaseWriterLock();
            }
        }

        public int Count
        {
            get
            {
                sync.AcquireReaderLock(-1);
                try
                {
                    return collection.Count;
                }
                finally
                {
                    sync.ReleaseReaderLock();
                }
            }
        }

        public bool IsReadOnly { get { return collection.IsReadOnly; } }

        public bool Remove(T item)
        {
            sync.AcquireWriterLock(-1);
            try
            { 
                // The index is looked up first because the Remove event must report where the item
                // was; -1 means the item is absent and no event is raised.
                var index = collection.IndexOf(item);
                if (index == -1)
                    return false;

                // Remove takes out the first occurrence, the same one IndexOf found, so the
                // reported index matches the item that was removed.
                var removedSucceeded = collection.Remove(item);
                if (removedSucceeded)
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));

                return removedSucceeded;
            }
            finally
            {
                sync.ReleaseWriterLock();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return collection.GetEnumerator();
        }

        public int IndexOf(T item)
        {
            sync.AcquireReaderLock(-1);
            try
            {
                return collection.IndexOf(item);
            }
            finally
            {
                sync.ReleaseReaderLock();
            }
        }

        public void Insert(int index, T item)
        {
            sync.AcquireWriterLock(-1);
            try
            { 
                collection.Insert(index, item);
                // The index is passed so listeners know where the item landed; Add above passes
                // none.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
            }
            finally
            {
                sync.ReleaseWriterLock();
            }
        }

        public void RemoveAt(int index)
        {
            sync.AcquireWriterLock(-1);
            try
            { 
                // An index at or beyond Count returns without throwing or raising an event; for
                // example, with Count 3, RemoveAt(3) does nothing.
                if (collection.Count == 0 || collection.Count <= index)
                {
                    return;
                }

                // The item is read before removal so the event can name what was removed.
                var item = collection[index];
                collection.RemoveAt(index);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            }
            finally
            {
                sync.ReleaseWriterLock();
            }
        }

        public T this[int index]
        {
            get
            {
                sync.AcquireReaderLock(-1);
                try
                {
                    // Unlike the setter, the getter has no range check, so an index at or beyond
                    // Count throws from the underlying list.
                    return collection[index];
                }
                finally
                {
                    sync.ReleaseReaderLock();
                }
            }
            set
            {
                sync.AcquireWriterLock(-1);
                try
                { 
                    // As in RemoveAt, assigning to an index at or beyond Count is ignored rather
                    // than appending.
                    if (collection.Count == 0 || collection.Count <= index)
                    {
                        return;
                    }

                    var oldItem = collection[index];
                    collection[index] = value;
                    // Replace reports both the new and the old item at the same index, so
                    // listeners can swap one entry.
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, oldItem, index));
                }
                finally
                {
                    sync.ReleaseWriterLock();
                }
            }
        }
    }
}
