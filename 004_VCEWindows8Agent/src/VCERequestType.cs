/*
 * Kinds of call-control request, numbered implicitly from REQ_MAKE_CALL (0) to REQ_SEND_DTMF (10).
 */
namespace VCEWindows8Agent
{
    public enum VCERequestType
    {
        REQ_MAKE_CALL,
        REQ_HOLD,
        REQ_RETRIEVE,
        REQ_TRANSFER,
        REQ_DROP,
        REQ_ANSWER,
        REQ_DIVERT,
        REQ_START_RECORD,
        REQ_STOP_RECORD,
        REQ_SEND_SMS,
        REQ_SEND_DTMF
    }
}
