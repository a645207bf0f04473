/*
 * Five queue-call states; declaration order sets the values, so None is three, not zero.
 */
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace _soldeLin.Helpers
{
    public enum ActiveQueueCallState
    {
        Waiting,
        Connected,
        Breached,
        None,
        Ringing
    }
}
