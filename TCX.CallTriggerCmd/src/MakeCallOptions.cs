/*
 * Combinable flags for a call-trigger request, such as Dial | AutoStart.
 */
using System;

namespace TCX.CallTriggerCmd
{
    [Flags]
    public enum MakeCallOptions
    {
        None = 0,
        Dial = 1,
        AutoStart = 2
    }
}
