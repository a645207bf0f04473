/*
 * Declares a non-generic list contract that also raises one event for property changes of its
 * items.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace _soldeLin.Collections
{
    internal interface IItemObservableList : IList, ICollection, IEnumerable
    {
        event PropertyChangedEventHandler ItemPropertyChanged;
    }
}
