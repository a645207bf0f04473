/*
 * States a call reports through IVCECall.getState, covering setup, hold, ending, transfer outcome
 * and failure reasons. Values are numbered implicitly from zero in declaration order, so
 * reordering changes them.
 */
namespace VCEWindows8Agent
{
    public enum VCEManagedCallState
    {
        UNKNOWN,
        RINGING,
        DIALING,
        ESTABLISHED,
        HELD,
        HOLD,
        RETRIEVEREQUESTED,
        HOLDREQUESTED,
        PEERENDED,
        ENDED,
        TRANSFER_SUCCEED,
        DEST_NOT_FOUND,
        DEST_BUSY,
        DEST_NO_ANSWER,
        DEST_FORBIDDEN,
        DEST_UNSUPPORTED_MEDIA,
        DEST_NOT_AVAILABLE,
        DEST_NOT_IMPLEMENTED,
        DEST_TERMINATED,
        DEST_SERVER_FAILURE,
        RTP_SETUP_FAILED
    };
}
