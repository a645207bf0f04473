/*
 * Fourteen dialer states covering idle, dialing, ringing, hold and both plain and attendant
 * transfer entry.
 */
namespace _soldeLin.Helpers
{
    public enum DialerState
    {
        /// <summary>
        /// Value zero, so a default-initialized DialerState reads as no call and no number.
        /// </summary>
        NO_CALL_NO_NUMBER,
        NO_CALL_LINE_OPEN,
        NO_CALL_HAVE_NUMBER,
        DIALING,
        RINGING,
        ESTABLISHED,
        HOLD,
        HELD,
        TRANSFER_PRESSED_NO_NUMBER,
        TRANSFER_PRESSED_HAVE_NUMBER,
        ATTENDANT_TRANSFER_PRESSED_NO_NUMBER,
        ATTENDANT_TRANSFER_PRESSED_HAVE_NUMBER,
        DIALING_TRANSFER,
        WAITINGFORNEWPARTY,
    }
}
