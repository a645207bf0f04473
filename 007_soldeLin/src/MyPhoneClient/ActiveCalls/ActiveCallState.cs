/*
 * Seven active-call states; UnknownState, at zero, is the default.
 */
namespace _soldeLin.MyPhoneClient.ActiveCalls
{
    public enum ActiveCallState
    {
        UnknownState,
        Ringing,
        Dialing,
        Connected,
        Connecting,
        Breached,
        WaitingInQueue
    }
}
