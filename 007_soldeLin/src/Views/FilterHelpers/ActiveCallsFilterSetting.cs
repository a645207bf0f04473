/*
 * Bit flags choosing which active calls are shown; values combine, so 1 | 4 = 5 keeps ringing
 * external and external connected calls.
 */
namespace _soldeLin.Views.FilterHelpers
{
    [System.Flags]
    public enum ActiveCallsFilterSetting
    {
        None = 0,
        ShowRingingExternalCalls = 1,
        ShowParkedCalls = 2,
        ShowExternalConnectedCalls = 4,
        ShowInternalConnectedCalls = 8,
        ShowIVRCalls = 16,
        ShowQueueCalls = 32
    }
}
