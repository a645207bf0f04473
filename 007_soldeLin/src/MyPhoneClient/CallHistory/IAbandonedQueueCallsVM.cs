/*
 * Declares the view-model contract for abandoned queue calls: a bindable non-generic list, call
 * and delete commands, and a builder for the context menu of a clicked record and the current
 * selection.
 */
using _soldeLin.ViewModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;

namespace _soldeLin.MyPhoneClient.CallHistory
{
    public interface IAbandonedQueueCallsVM
    {
        IList ItemsSource { get; }
        ICommand CallCommand { get; }
        ICommand DeleteRecordCommand { get; }
        IList<DynamicMenuItem> CreateContextMenu(IAbandonedQueueCall clickedRecord, IEnumerable<IAbandonedQueueCall> selectedItems);
    }
}
