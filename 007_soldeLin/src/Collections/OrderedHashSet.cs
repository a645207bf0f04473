using System.Collections;
using System.Collections.Generic;

namespace _soldeLin.Collections
{
    /// <summary>
    /// A set that keeps its items in the order they were first added; adding an item equal to one
    /// already held (by the comparer) changes nothing.
    /// </summary>
    public class OrderedHashSet<T> : ICollection<T>
    {
        private readonly HashSet<T> _set;
        private readonly List<T> _items = new List<T>();

        public OrderedHashSet() : this(EqualityComparer<T>.Default)
        {
        }

        public OrderedHashSet(IEqualityComparer<T> comparer)
        {
            _set = new HashSet<T>(comparer);
        }

        public int Count { get { return _items.Count; } }

        public bool IsReadOnly { get { return false; } }

        void ICollection<T>.Add(T item)
        {
            Add(item);
        }

        /// <summary>
        /// Returns false when an equal item is already held.
        /// </summary>
        public bool Add(T item)
        {
            if (!_set.Add(item))
                return false;
            _items.Add(item);
            return true;
        }

        public void Clear()
        {
            _set.Clear();
            _items.Clear();
        }

        public bool Contains(T item)
        {
            return _set.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            if (!_set.Remove(item))
                return false;
            var comparer = _set.Comparer;
            _items.RemoveAt(_items.FindIndex(x => comparer.Equals(x, item)));
            return true;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
