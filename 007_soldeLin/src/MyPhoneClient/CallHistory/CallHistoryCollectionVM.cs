/*
 * Call history is loaded page by page: Refresh builds a VirtualizingCollection with pages of 32
 * and passes this object in as its items provider, so pages come from FetchRange, which requests
 * records by offset and limit for the configured call type. Each record is expanded into one view
 * model per remaining party, and the page is returned only after every party has been resolved.
 * The delete and clear commands ask for confirmation in a MessageWindow and then send delete
 * requests; the other commands raise events on Biz.Instance. Refresh and FetchRange share
 * _lastRequestedId, which keeps records already loaded from appearing again on later pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using _soldeLin.AppWindows;
using _soldeLin.DataVirtualization;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.Views;
using MyPhone.Notifications;
using MyPhonePlugins;
using Telerik.Windows.Controls;
using ViewModelBase = _soldeLin.Helpers.Concurrent.ViewModelBase;

namespace _soldeLin.MyPhoneClient.CallHistory
{
    public class CallHistoryCollectionVM : ViewModelBase, IItemsProvider<ICallHistoryVM>, ICallHistoryCollectionVM
    {
        private const int PageSize = 32;
        private const int InvalidId = -1;
        /// <summary>
        /// Holds the Id of the last record in the most recent response that had more than one
        /// record; FetchRange keeps only records with smaller Ids, and Refresh resets it to
        /// InvalidId so that the next fetch accepts every record.
        /// </summary>
        private int _lastRequestedId;
        private readonly MyPhone.Notifications.CallHistoryType _callsFilter;
        private readonly ICommand _addContactCommand;
        private readonly ICommand _deleteRecordCommand;
        private readonly ICommand _clearCommand;
        private readonly ICommand _callCommand;
        private readonly ICommand _showOperationsCommand;
        private IList _itemsSource;
        private readonly IResourceLoader _stringSource;
        private readonly TaskScheduler _ui;

        public IList ItemsSource
        {
            get { return _itemsSource; }
            private set
            {
                // Notifies only when a different list instance is assigned, and Refresh always
                // assigns a new collection, so the binding is told each time.
                if (_itemsSource != value)
                {
                    _itemsSource = value;
                    OnPropertyChanged("ItemsSource");
                }
            }
        }

        public CallHistoryCollectionVM(IResourceLoader stringSource, MyPhone.Notifications.CallHistoryType callsFilter)
        {
            _ui = TaskScheduler.FromCurrentSynchronizationContext();
            _stringSource = stringSource;
            _callsFilter = callsFilter;
            _addContactCommand = new DelegateCommand(AddContact);
            _deleteRecordCommand = new DelegateCommand(DeleteRecord);
            _clearCommand = new DelegateCommand(Clear);
            _callCommand = new DelegateCommand(MakeCall);
            _showOperationsCommand = new DelegateCommand(ShowOperations);
            // The command fields are assigned before this call because the new collection may call
            // FetchRange, which passes AddContactCommand, DeleteRecordCommand and
            // _showOperationsCommand to every CallHistoryVM it creates.
            Refresh();
        }

        private void ShowOperations(object parameter)
        {
            var call = parameter as ICallHistoryVM;
            if (call != null)
            {
                Biz.Instance.OnCallHistoryOperationChanged(new CallHistoryEventArgs(call));
            }
        }

        /// <summary>
        /// Returns an empty list when connections or parties is null. Example: parties [MakeCall,
        /// 101, a service] become [101, service] after the first filter; two remain, so the service
        /// party is dropped and only 101 is left. A lone service party is kept.
        /// </summary>
        private IEnumerable<ICallHistoryVM> ExpandCallHistoryRecord(CallHistoryRecord callRecord)
        {
            var list = new List<ICallHistoryVM>();
            if (callRecord.connections != null && callRecord.connections.parties != null)
            {
                var parties = callRecord.connections.parties;
                parties = parties.Where(x => x.PartyDN != "MakeCall").ToList();
                if (parties.Count > 1)
                {
                    parties = parties.Where(x => x.PartyDNType.Value != DnType.Service).ToList();
                }
                list.AddRange(parties.Select(party => new CallHistoryVM(party, AddContactCommand, DeleteRecordCommand, _showOperationsCommand)));
            }
            return list;
        }

        /// <summary>
        /// Sends a single request that lists the Id of each record. On success each record is
        /// removed from the list that ItemsSource holds when the callback runs; on failure the list
        /// is left unchanged and the error is logged.
        /// </summary>
        private void DeleteRecords(IList<ICallHistoryVM> callRecords)
        {
            var request = new RequestDeleteCallHistory {Type = DeleteHistoryType.IdList };
            request.IdList.AddRange(callRecords.Select<ICallHistoryVM, int?>(item => item.Id));
            RequestHelper.RunRequestAsync(request, (success, msg) =>
            {
                if (success)
                {
                    foreach (var record in callRecords)
                    {
                        _itemsSource.Remove(record);
                    }
                }
                else
                {
                    Log.Error("Delete selected call history records failed: {0}", msg);
                }
            });
        }

        private void Refresh()
        {
            // The cursor must be reset before the new collection starts fetching from the
            // beginning, otherwise the old value would filter out every newer record.
            _lastRequestedId = InvalidId;
            ItemsSource = new VirtualizingCollection<ICallHistoryVM>(this, PageSize, PageSize);
        }

        public ICommand AddContactCommand { get { return _addContactCommand; } }
        public ICommand DeleteRecordCommand { get { return _deleteRecordCommand; } }
        public ICommand CallCommand { get { return _callCommand; } }
        public ICommand ClearCommand { get { return _clearCommand; } }

        private void AddContact(object x)
        {
            ICallHistoryVM recordToEdit = x as ICallHistoryVM;
            if (recordToEdit == null)
            {
                return;
            }
            NewPhoneBookContact obj = (((MainWindow)Application.Current.MainWindow).GetControl(ControlInView.NewPhoneBookContact) as NewPhoneBookContact);

            ContactInfoEventArgs args = new ContactInfoEventArgs(recordToEdit.Party.OtherPartyNumber);
            Biz.Instance.OnEditContactInfoOperationChanged(args);
        }

        /// <summary>
        /// Accepts an enumerable, such as a multi-selection filtered down to ICallHistoryVM items,
        /// or a single item. Any other parameter, or an empty result, returns without showing the
        /// prompt.
        /// </summary>
        private void DeleteRecord(object x)
        {
            List<ICallHistoryVM> toDelete;
            var list = x as IEnumerable;
            if (list != null)
            {
                toDelete = list.OfType<ICallHistoryVM>().ToList();
            }
            else
            {
                var single = x as ICallHistoryVM;
                if (single == null)
                {
                    return;
                }
                toDelete = new List<ICallHistoryVM>() { single };
            }
            if (toDelete.Count == 0)
            {
                return;
            }
            MessageWindow messageForm = new MessageWindow(_stringSource.GetString("CallHistory_Delete"), _stringSource.GetString("CallHistory_DeleteConfirmMessage"), Application.Current.MainWindow, true);
            // Deletion and the switch back to the CallHistory view run only inside the callback
            // passed to ShowFakeDialog.
            messageForm.ShowFakeDialog(() =>
            {
                DeleteRecords(toDelete);
                Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.CallHistory));
            });
        }

        private void Clear(object obj)
        {
            MessageWindow messageForm = new MessageWindow(_stringSource.GetString("CallHistory_Clear"), _stringSource.GetString("CallHistory_ClearConfirmMessage"), Application.Current.MainWindow, true);
            messageForm.ShowFakeDialog(() =>
            {
                var request = new RequestDeleteCallHistory { Type = MyPhone.Notifications.DeleteHistoryType.All };
                // A successful clear rebuilds the whole collection with Refresh rather than
                // removing items one by one.
                RequestHelper.RunRequestAsync(request, (success, msg) =>
                {
                    if (success)
                    {
                        Refresh();
                    }
                    else
                    {
                        Log.Error("Clear call history failed: {0}", msg);
                    }
                });
            });
        }

        private void MakeCall(object parameter)
        {
            ICallHistoryVM call = parameter as ICallHistoryVM;
            // The call event is raised only when IsCTIEstablishedNotInTransfer is false; the
            // party's number is dialled as a Mobile destination with no options.
            if (!Biz.Instance.IsCTIEstablishedNotInTransfer && call != null)
            {
                Biz.Instance.OnOutgoingCallChanged(new OutgoingCallEventArgs(call.Party.OtherPartyNumber, CallDestinationType.Mobile, MakeCallOptions.None));
            }
        }

        public async Task<FetchPageData<ICallHistoryVM>> FetchRange(int startIndex, int count)
        {
            string dnOwner = Biz.Instance.GetDnOwner();
            // While the DN owner is unknown, an empty page is returned and DataCount keeps its
            // default value.
            if (string.IsNullOrEmpty(dnOwner))
            {
                Log.Info(string.Format("Dont refresh call history cause dnowner is not known yet"));
                return new FetchPageData<ICallHistoryVM> { Page = new List<ICallHistoryVM>() };
            }

            var request = new RequestCallHistory
            {
                DnOwner = dnOwner,
                CallType = _callsFilter,
                RecordOffset = startIndex,
                RecordLimit = count
            };

            try
            {
                // After ConfigureAwait(false), the rest of this method may run off the UI thread.
                var message = await App.Channel.RequestAsync(request).ConfigureAwait(false);
                var response = message as ResponseCallHistory;
                // Example: if the previous page ended at Id 500, only records with Id below 500
                // are kept, so a record pushed forward by an offset shift is not shown twice.
                var callHistory = response.Records
                    .Where(x => _lastRequestedId == InvalidId || x.Id < _lastRequestedId)
                    .SelectMany(ExpandCallHistoryRecord).ToList();
                var partyTasks = new List<Task>();
                foreach (var record in callHistory)
                {
                    partyTasks.Add(record.Party.Resolve());
                }
                // If any Resolve task faults, the await rethrows, and the catch below returns an
                // empty page.
                await Task.WhenAll(partyTasks);

                // With exactly one record, the cursor stays where it was. DataCount is the raw
                // record count, not the expanded count: 32 records that expand into 40 view models
                // report 32.
                if (response.Records.Count > 1)
                {
                    _lastRequestedId = response.Records.Last().Id.Value;
                }
                return new FetchPageData<ICallHistoryVM> { DataCount = response.Records.Count, Page = callHistory };

            }
            catch (Exception)
            {
                // Any failure returns an empty page, including a response of another type, which
                // makes response null.
                return new FetchPageData<ICallHistoryVM> { Page = new List<ICallHistoryVM>() };
            }
        }
    }
}
