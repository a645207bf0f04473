/*
 * Holds the single shared list of call-history entries that the UI binds to and keeps it in step
 * with the phone service. Refresh requests the first page of all calls for the current owner,
 * replaces the list's contents and then clears the server's missed-call counter. The Delete
 * overloads ask the server to remove records by IDMP, then either patch the list locally or reload
 * it, depending on the _hasMoreRecords flag set by Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.Model;

namespace _soldeLin.ViewModel
{
	public class CallHistoryVM : BaseNotifyPropertyChanged
	{
		#region Constructor

		private CallHistoryVM()
		{
			_callHistoryCollection = new RangeObservableCollection<CallHistory>();
		}

		#endregion

		#region Exposed Static Methods

		/// <summary>
		/// Created eagerly with the class, so every caller shares this one instance and the
		/// collection it starts with.
		/// </summary>
		private static readonly CallHistoryVM _instance = new CallHistoryVM();

		public static CallHistoryVM Instance
		{
			get
			{
				return _instance;
			}
		}

		#endregion

		#region Exposed Properties

		RangeObservableCollection<CallHistory> _callHistoryCollection;
		public RangeObservableCollection<CallHistory> AllCallHistory
		{
			get
			{
				return _callHistoryCollection;
			}
			set
			{
				_callHistoryCollection = value;
				OnPropertyChanged("AllCallHistory");
			}
		}

		#endregion

		#region Network Calls

        /// <summary>
        /// After each successful refresh, a full page of 1000 records means the server may hold
        /// older records beyond the loaded window.
        /// </summary>
        const int RECORDS_TO_LOAD = 1000;
        bool _hasMoreRecords = false;

        public void Refresh()
        {
            var msg = new MyPhone.Notifications.RequestCallHistory
            {
                DnOwner = Biz.Instance.GetDnOwner(),
                CallType = MyPhone.Notifications.CallHistoryType.AllCalls,
                RecordOffset = 0, RecordLimit = RECORDS_TO_LOAD
            };

            // Without a known owner, no request is sent and the current list is left unchanged.
            if (string.IsNullOrEmpty(msg.DnOwner))
            {
                Log.Info("Dont refresh call history cause dnowner is not known yet");
                return;
            }

            RequestHelper.RunRequestAsync(message: msg, requestResultHandler: (success, ex) =>
            {
                if (!success)
                {
                    Log.Error("Refreshing call history calls failed: {0}", ex);
                    AllCallHistory.Clear();
                    return;
                }

                // On success the handler's second argument carries the response rather than an
                // exception, and is cast to the call-history response.
                var response = (MyPhone.Notifications.ResponseCallHistory)ex;
                var buffer = response.Records.Select(callRecord => new CallHistory(callRecord)).ToList();

                AllCallHistory.AssignRange(buffer);
                _hasMoreRecords = AllCallHistory.Count == RECORDS_TO_LOAD;

                ResetMissedCalls();
            });
        }

		public void ResetMissedCalls()
		{
            // The reset is sent only when the profile is loaded, the channel is authenticated and
            // the count is above zero. The request is sent with no callbacks, and the unseen flag
            // is cleared without waiting for a reply.
            if (DialPadOperationsVM.Instance.CurrentUserProfileInfo != null && App.Channel != null && App.Channel.IsAuthenticated && DialPadOperationsVM.Instance.CurrentUserProfileInfo.MissedCallsCount>0)
            {
                try
                {
                    var resetMissedCallsRequest = new MyPhone.Notifications.RequestResetMyMissedCalls();
                    App.Channel.BeginRequest(resetMissedCallsRequest, null, null);

                    CallNotificationsVM.Instance.UnseenMissedCalls = false;
                }
                catch (Exception ex)
                {
                    Log.Error("Error occurred when resetting missed calls count");
                    Log.Exception(ex);
                }
            }
		}

		public void Delete(CallHistory callHistory)
		{
			var deleteRequest = new MyPhone.Notifications.RequestDeleteCallHistory
			{
				Type = MyPhone.Notifications.DeleteHistoryType.IdList,
				IdList = { (int)callHistory.IDMP }
			}; 

			RequestHelper.RunRequestAsync(message: deleteRequest, requestResultHandler: (success, ex) =>
			{
				if (success)
				{
                    // With more records on the server, a full reload lets the next older record
                    // fill the freed slot; otherwise removing the item locally keeps the list
                    // matching the server.
                    if (_hasMoreRecords)
                    {
                        Refresh();
                        return;
                    }

					AllCallHistory.Remove(callHistory);
                    
					return;
				}

				Log.Error("Delete call history record failed: {0}", ex);
			});
		}

		public void Delete(List<CallHistory> callRecords)
		{
			// IdList takes nullable ints, so each IDMP is cast to int? before being added. The
			// success path mirrors the single-record overload, removing the same instances that
			// were passed in.
			var deleteRequest = new MyPhone.Notifications.RequestDeleteCallHistory
			{
				Type = MyPhone.Notifications.DeleteHistoryType.IdList,
			}; deleteRequest.IdList.AddRange(callRecords.Select(item => (int?)item.IDMP));

			RequestHelper.RunRequestAsync(message: deleteRequest, requestResultHandler: (success, ex) =>
			{
				if (success)
				{
                    if (_hasMoreRecords)
                    {
                        Refresh();
                        return;
                    }

					AllCallHistory.RemoveRange(callRecords);
					return;
				}

				Log.Error("Delete selected call history records failed: {0}", ex);
			});
		}
		#endregion
	}
}
