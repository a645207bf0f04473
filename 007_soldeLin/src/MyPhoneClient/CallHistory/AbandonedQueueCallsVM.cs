using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using _soldeLin.AppWindows;
using _soldeLin.DataVirtualization;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using MyPhonePlugins;
using Telerik.Windows.Controls;
using DateTime = System.DateTime;
using ViewModelBase = _soldeLin.Helpers.Concurrent.ViewModelBase;

namespace _soldeLin.MyPhoneClient.CallHistory
{
    /// <summary>
    /// The calls that left the user's queues unanswered, a page at a time from the server
    /// (RequestQueueCalls); each can be called back, marked as not dealt / being dealt / dealt
    /// with, or removed from the list (hidden on the server).
    /// </summary>
    public class AbandonedQueueCallsVM : ViewModelBase, IItemsProvider<IAbandonedQueueCall>, IAbandonedQueueCallsVM
    {
        private const int PageSize = 32;

        private readonly IResourceLoader _stringSource;
        private readonly Biz _biz;
        private readonly ICommand _callCommand;
        private readonly ICommand _deleteRecordCommand;
        private readonly ICommand _setDealStatusCommand;
        private IList _itemsSource;

        public AbandonedQueueCallsVM(IResourceLoader stringSource, Biz biz)
        {
            _stringSource = stringSource;
            _biz = biz;
            _callCommand = new DelegateCommand(MakeCall);
            _deleteRecordCommand = new DelegateCommand(DeleteRecord);
            _setDealStatusCommand = new DelegateCommand(SetDealStatus);
            ItemsSource = new VirtualizingCollection<IAbandonedQueueCall>(this, PageSize, PageSize);
        }

        public IList ItemsSource
        {
            get { return _itemsSource; }
            private set
            {
                if (_itemsSource != value)
                {
                    _itemsSource = value;
                    OnPropertyChanged("ItemsSource");
                }
            }
        }

        public ICommand CallCommand { get { return _callCommand; } }
        public ICommand DeleteRecordCommand { get { return _deleteRecordCommand; } }

        /// <summary>
        /// The marking and deleting items act on the selection when the clicked call is part of it,
        /// otherwise on the clicked call alone.
        /// </summary>
        public IList<DynamicMenuItem> CreateContextMenu(IAbandonedQueueCall clickedRecord, IEnumerable<IAbandonedQueueCall> selectedItems)
        {
            var selected = selectedItems != null ? selectedItems.ToList() : new List<IAbandonedQueueCall>();
            if (!selected.Contains(clickedRecord))
                selected = new List<IAbandonedQueueCall> { clickedRecord };

            var items = new List<DynamicMenuItem>
            {
                new DynamicMenuItem
                {
                    Text = _stringSource.GetString("Call"),
                    Command = _callCommand,
                    CommandParameter = clickedRecord,
                    IsEnabled = !_biz.IsCTIEstablishedNotInTransfer
                }
            };
            foreach (QueueCallDealStatus status in Enum.GetValues(typeof(QueueCallDealStatus)))
            {
                items.Add(new DynamicMenuItem
                {
                    Text = _stringSource.GetString(status.ToString()),
                    Command = _setDealStatusCommand,
                    CommandParameter = new KeyValuePair<QueueCallDealStatus, IList<IAbandonedQueueCall>>(status, selected),
                    IsEnabled = selected.Any(x => x.DealStatus != status)
                });
            }
            items.Add(new DynamicMenuItem
            {
                Text = _stringSource.GetString("Delete"),
                Command = _deleteRecordCommand,
                CommandParameter = selected
            });
            return items;
        }

        private void MakeCall(object parameter)
        {
            var call = parameter as IAbandonedQueueCall;
            if (call != null && !_biz.IsCTIEstablishedNotInTransfer)
            {
                _biz.OnOutgoingCallChanged(new OutgoingCallEventArgs(call.Number, CallDestinationType.Mobile, MakeCallOptions.None));
            }
        }

        private void SetDealStatus(object parameter)
        {
            if (!(parameter is KeyValuePair<QueueCallDealStatus, IList<IAbandonedQueueCall>>))
                return;
            var change = (KeyValuePair<QueueCallDealStatus, IList<IAbandonedQueueCall>>)parameter;
            foreach (var call in change.Value.Where(x => x.DealStatus != change.Key))
            {
                call.SetDealStatus(change.Key);
            }
        }

        /// <summary>
        /// The calls are hidden on the server after the user confirms; the rows go once the server
        /// agrees.
        /// </summary>
        private void DeleteRecord(object parameter)
        {
            var calls = parameter is IAbandonedQueueCall
                ? new List<IAbandonedQueueCall> { (IAbandonedQueueCall)parameter }
                : (parameter as IEnumerable ?? new object[0]).OfType<IAbandonedQueueCall>().ToList();
            if (calls.Count == 0)
                return;

            var messageForm = new MessageWindow(_stringSource.GetString("CallHistory_Delete"), _stringSource.GetString("CallHistory_DeleteConfirmMessage"), Application.Current.MainWindow, true);
            messageForm.ShowFakeDialog(() =>
            {
                var request = new RequestSetQueueCallDataBulk { IsVisible = false };
                request.IdList.AddRange(calls.Select(x => (int?)x.Id));
                request.QueueNumbers.AddRange(calls.Select(x => x.QueueNumber));
                RequestHelper.RunRequestAsync(request, (success, msg) =>
                {
                    if (success)
                    {
                        foreach (var call in calls)
                            _itemsSource.Remove(call);
                    }
                    else
                    {
                        Log.Error("Delete abandoned queue calls failed: {0}", msg);
                    }
                });
            });
        }

        public async Task<FetchPageData<IAbandonedQueueCall>> FetchRange(int startIndex, int count)
        {
            var request = new RequestQueueCalls
            {
                RecordOffset = startIndex,
                RecordLimit = count
            };

            try
            {
                var response = await App.Channel.RequestAsync(request).ConfigureAwait(false) as ResponseQueueCalls;
                var page = response.Records.Select(x => (IAbandonedQueueCall)new AbandonedQueueCall(x, _stringSource)).ToList();
                return new FetchPageData<IAbandonedQueueCall> { DataCount = response.Records.Count, Page = page };
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return new FetchPageData<IAbandonedQueueCall> { Page = new List<IAbandonedQueueCall>() };
            }
        }
    }

    /// <summary>
    /// One abandoned queue call (a server QueueCallRecord) as shown in a row.
    /// </summary>
    public class AbandonedQueueCall : ViewModelBase, IAbandonedQueueCall
    {
        private readonly QueueCallRecord _record;
        private readonly IResourceLoader _stringSource;

        public AbandonedQueueCall(QueueCallRecord record, IResourceLoader stringSource)
        {
            _record = record;
            _stringSource = stringSource;
            Number = record.FromUserPart;
            DisplayNumber = string.IsNullOrEmpty(record.FromDisplayName) || record.FromDisplayName == Number
                ? Number
                : record.FromDisplayName + " " + Number;
            Contact = new PhoneBookContact { Number = Number, FirstName = string.IsNullOrEmpty(record.FromDisplayName) ? Number : record.FromDisplayName };
        }

        public SolidColorBrush CallColor
        {
            get
            {
                var brush = DealStatus == QueueCallDealStatus.NotDealt
                    ? MainGlobalOperationsVM.Instance.MissedCallsBrush
                    : MainGlobalOperationsVM.Instance.AlternateTextColorBrush;
                return brush;
            }
        }

        public string CallHistoryToolTip
        {
            get { return QueueDisplayName + ": " + _stringSource.GetString(DealStatus.ToString()); }
        }

        public PhoneBookContact Contact { get; private set; }

        public QueueCallDealStatus DealStatus
        {
            get { return _record.DealStatus ?? QueueCallDealStatus.NotDealt; }
        }

        public string DisplayNumber { get; private set; }

        /// <summary>
        /// How long the caller waited before hanging up, as the server gives it.
        /// </summary>
        public string Duration
        {
            get { return _record.Waiting; }
        }

        public int Id
        {
            get { return _record.Id ?? -1; }
        }

        public bool IsManager
        {
            get { return _record.IsManager ?? false; }
        }

        public string Number { get; private set; }

        /// <summary>
        /// The queue's name from the user's queues; its number when the queue is not among them.
        /// </summary>
        public string QueueDisplayName
        {
            get
            {
                var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
                var queue = profile != null && profile.Queues != null
                    ? profile.Queues.QueueInfo.FirstOrDefault(x => x.Number == QueueNumber)
                    : null;
                return queue != null && !string.IsNullOrEmpty(queue.FullName) ? queue.FullName : QueueNumber;
            }
        }

        public string QueueNumber
        {
            get { return _record.QueueNumber; }
        }

        public DateTime StartTime
        {
            get { return _record.TimeStart.ToLocalTime(); }
        }

        /// <summary>
        /// Sent to the server; the row changes once the server agrees.
        /// </summary>
        public void SetDealStatus(QueueCallDealStatus dealStatus)
        {
            var request = new RequestSetQueueCallData { Id = _record.Id, DealStatus = dealStatus, QueueNumber = _record.QueueNumber };
            RequestHelper.RunRequestAsync(request, (success, msg) =>
            {
                if (success)
                {
                    _record.DealStatus = dealStatus;
                    OnPropertyChanged("DealStatus");
                    OnPropertyChanged("CallColor");
                    OnPropertyChanged("CallHistoryToolTip");
                }
                else
                {
                    Log.Error("Set deal status of queue call {0} failed: {1}", Id, msg);
                }
            });
        }
    }
}
