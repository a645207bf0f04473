/*
 * Call history filters: all, missed, received or outgoing calls.
 */
namespace _soldeLin.Helpers
{
    public enum CallHistoryType
    {
        AllCalls,
        Missed,
        Receieved,
        Outgoing
    }
}
