/*
 * Declares read-only queue statistics counters, split into callback counts, live counts, totals
 * and averages. Times are given in whole seconds as int.
 */
using System.Collections.Generic;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.MyPhoneClient.Queue.QueueStatistic
{
    public interface IQueueStatisticVM
    {
        /// <summary>
        /// Available is the only settable member of this interface.
        /// </summary>
        bool Available { get; set; }
        
        int TotalCalls { get; }
        int TotalCallbacksRequested { get; }
        int TotalCallbacksServiced { get; }
        int TotalCallbacksFailed { get; }
        int NoOfCallsWaiting { get; }
        int CurCallsServicing { get; }

        int TotalWaitingCalls { get; }
        int TotalCallsServiced { get; }
        int TotalCallsAbandoned { get; }
        int TotalTalkTimeSecs { get; }
        int TotalWaitTimeSecs { get; }
        int AverageTalkTimeSecs { get; }
        int AverageWaitTimeSecs { get; }
        int LongestWaitingTimeSecs { get; }        
    }
}
