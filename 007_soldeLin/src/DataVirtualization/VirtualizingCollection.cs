/*
 * Presents an append-only read list that fills itself page by page from an IItemsProvider. The
 * constructor starts the first fetch. LoadData asks for _dataPageSize items at _dataOffset, and
 * its continuation runs LoadDataCompleted on the scheduler captured at construction; that method
 * appends the page, raises Count, Item[] and per-item Add notifications, and may chain another
 * fetch. The indexer starts a fetch when a read lands within half of _pageSize of the end.
 * IsLoading keeps at most one fetch in flight, and _endOfData stops fetching once a short page
 * arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace _soldeLin.DataVirtualization
{
    internal class VirtualizingCollection<T> : IList<T>, ICollection<T>, IEnumerable<T>, IEnumerable, IList,
                                               ICollection, INotifyCollectionChanged, INotifyPropertyChanged
    {
        #region Members and Constructor

        /// <summary>
        /// Scheduler of the constructing thread. FromCurrentSynchronizationContext throws when that
        /// thread has no synchronization context, so construction belongs on the UI thread.
        /// </summary>
        private readonly TaskScheduler _ui;
        private bool _isLoading;
        /// <summary>
        /// Highest index read while a fetch could start; after a page lands, it decides whether
        /// another fetch follows.
        /// </summary>
        private int _lastRequestedIndex;

        // Stuff for managing loaded data for continous data loading
        private int _dataOffset;
        /// <summary>
        /// Set once a page returns fewer than _dataPageSize items and never cleared, so no fetch
        /// happens afterwards.
        /// </summary>
        private bool _endOfData;

        // Configuration
        private readonly int _dataPageSize;
        /// <summary>
        /// _pageSize only sets the prefetch margin (half of it); _dataPageSize is the number of
        /// items each fetch requests.
        /// </summary>
        private readonly int _pageSize;
        private readonly IItemsProvider<T> _itemsProvider;
        private List<T> _items = new List<T>();

        public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize, int dataPageSize)
        {
            _ui = TaskScheduler.FromCurrentSynchronizationContext();
            _itemsProvider = itemsProvider;
            _pageSize = pageSize;
            _dataPageSize = dataPageSize;

            // Count stays 0 until this first fetch completes on the captured scheduler.
            LoadData();
        }

        #endregion

        #region Public Properties

        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    FirePropertyChanged("IsLoading");
                }
            }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Virtual Collection Specific

        public T this[int index]
        {
            get
            {
                // If we are not load data, and continous loading is activated
                // then we should load more items into the list
                if (!IsLoading && !_endOfData)
                {
                    // Reads are recorded only while no fetch is running and more data may exist,
                    // so reads made during a fetch do not extend the chain.
                    if (index > _lastRequestedIndex)
                    {
                        _lastRequestedIndex = index;
                    }

                    // We take a simple approach and check if we have less than page size / 2 items
                    // available after the requested index
                    if (index > (_items.Count - _pageSize/2))
                    {
                        // With _pageSize 20 and 50 items loaded, the threshold is 50 - 10 = 40, so
                        // reading index 41 starts a fetch and index 40 does not. Integer division
                        // turns an odd size such as 5 into a margin of 2.
                        LoadData();
                    }
                }

                // The index is not checked against Count; a read past the loaded items throws from
                // List.
                return _items[index];
            }

            set { throw new NotSupportedException(); }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException(); }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        private void LoadData()
        {
            // Set before the call so that indexer reads cannot start a second fetch until the
            // continuation clears the flag.
            IsLoading = true;
            _itemsProvider.FetchRange(_dataOffset, _dataPageSize)
                .ContinueWith(x =>
                              {
                                  // On failure or cancellation _dataOffset is unchanged, so the
                                  // next qualifying indexer read requests the same page again.
                                  // Reading Exception marks the fault as observed.
                                  if (x.IsFaulted || x.IsCanceled)
                                  {
                                      // Observe the error and allow the indexer to request the page again.
                                      AggregateException ignored = x.Exception;
                                      IsLoading = false;
                                  }
                                  else
                                  {
                                      LoadDataCompleted(x.Result);
                                  }
                              }, CancellationToken.None, TaskContinuationOptions.None,
                              _ui);
        }

        /// <summary>
        /// The offset grows by the provider's DataCount, while the list grows by the items actually
        /// in Page; a null Page counts as empty.
        /// </summary>
        private void LoadDataCompleted(FetchPageData<T> data)
        {
            // Keep track of where we are in the data source
            _dataOffset += data.DataCount;

            // Extract the data into the collection
            IList<T> receivedItems = data.Page ?? new List<T>();
            // Captured before AddRange so the Add events start at the old end. With 30 items and a
            // page of 10, they carry indexes 30 through 39.
            int itemsIndex = _items.Count;
            _items.AddRange(receivedItems);

            FirePropertyChanged("Count");
            FirePropertyChanged("Item[]");

            FireCollectionChanges(receivedItems, itemsIndex);

            // Continue to request data until we have reached the end of data
            if (data.DataCount < _dataPageSize)
            {
                // A page shorter than requested marks the end, for example a DataCount of 12
                // against a _dataPageSize of 25.
                IsLoading = false;
                _endOfData = true;
            }
            // We take a simple approach and check if we have less than page size / 2 items
            // available after the requested index
            else
            {
                // A full page chains another fetch while the highest read index is still inside
                // the margin. IsLoading stays true across the chain, so the indexer does not start
                // fetches of its own.
                if (_lastRequestedIndex > (_items.Count - _pageSize/2))
                {
                    LoadData();
                }
                else
                {
                    IsLoading = false;
                }
            }
        }

        private void FireCollectionChanges(IList<T> receivedItems, int changeIndex)
        {
            // Fire collection change notifications
            foreach (T item in receivedItems)
            {
                // One Add event per item, because WPF collection views reject Add notifications
                // that carry several items.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item,
                                                                         changeIndex++));
            }
        }

        #endregion

        #region Property Changed and Collection Changed

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, e);
        }

        private void FirePropertyChanged(string propertyName)
        {
            var eventArgs = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(eventArgs);
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            if (handler != null) handler(this, e);
        }

        private void FireCollectionReset()
        {
            var eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eventArgs);
        }

        #endregion

        #region Interface not implemented

        public bool IsFixedSize
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(object value)
        {
            return _items.Contains((T)value);
        }

        public bool Contains(T value)
        {
            return _items.Contains(value);
        }

        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Reads go through the indexer, so enumerating up to the last items can start a fetch
            // just as direct reads do.
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        public int IndexOf(object value)
        {
            return _items.IndexOf((T)value);
        }

        public int IndexOf(T value)
        {
            return _items.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, T value)
        {
            throw new NotSupportedException();
        }

        public void Remove(object value)
        {
            // The cast to T throws for values of another type.
            Remove((T)value);
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }


        #endregion

        #region IList<T> Members


        public void Add(T value)
        {
            throw new NotSupportedException();
        }


        public bool Remove(T value)
        {
            // Removes the first equal item and reports its former index. _dataOffset is untouched,
            // so later fetches continue from the source position, not from Count.
            int removedIndex = _items.IndexOf(value);
            bool removed = removedIndex >= 0;
            if (removed)
            {
                _items.RemoveAt(removedIndex);
                FirePropertyChanged("Count");
                FirePropertyChanged("Item[]");
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value,
                                                                         removedIndex));
            }
            return removed;
        }

        #endregion
    }
}
