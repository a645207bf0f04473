/*
 * Enumerates which calls the call-history view shows.
 */
namespace _soldeLin.Views
{
    public enum CallHistoryViewState
    {
        ShowingAllCalls,
        ShowingReceivedCalls,
        ShowingOutgoingCalls,
        ShowingMissedCalls,
        ShowingAbandonedQueueCalls
    }
}
