/*
 * Turns on or off a Windows request, made through SetThreadExecutionState, that keeps the display
 * and the system awake.
 */
using System.Windows.Threading;

namespace _soldeLin.Helpers
{
    class PowerControl
    {
        public static void SetDisplayAndSystemRequired(bool state)
        {
            if (state)
            {
                WinApi.SetThreadExecutionState(WinApi.EXECUTION_STATE.ES_CONTINUOUS |
                                               WinApi.EXECUTION_STATE.ES_DISPLAY_REQUIRED |
                                               WinApi.EXECUTION_STATE.ES_SYSTEM_REQUIRED);
            }
            else
            {
                // Passing only ES_CONTINUOUS clears the earlier requirement; the request belongs
                // to the calling thread.
                WinApi.SetThreadExecutionState(WinApi.EXECUTION_STATE.ES_CONTINUOUS);
            } // if
        }
    }
}
