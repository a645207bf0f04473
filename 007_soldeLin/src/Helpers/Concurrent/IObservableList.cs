using System.Collections.Generic;
using System.Collections.Specialized;

namespace _soldeLin.Helpers.Concurrent
{
    /// <summary>
    /// List that notifies its collection changes.
    /// </summary>
    public interface IObservableList<T> : IList<T>, INotifyCollectionChanged
    {
    }
}
