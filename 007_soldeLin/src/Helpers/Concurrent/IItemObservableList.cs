/*
 * Generic observable list contract whose elements must implement INotifyPropertyChanged, adding
 * one event for property changes raised by the items it holds.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows;
using ExternalContacts;

namespace _soldeLin.Helpers.Concurrent
{
    /// <summary>
    /// The INotifyPropertyChanged constraint guarantees every element has a PropertyChanged event
    /// implementers can subscribe to.
    /// </summary>
    public interface IItemObservableList<T> : IObservableList<T>, IList<T>, ICollection<T>, IEnumerable<T>,
                                                IEnumerable, INotifyCollectionChanged
        where T : INotifyPropertyChanged
    {
        event PropertyChangedEventHandler ItemPropertyChanged;
    }
}
