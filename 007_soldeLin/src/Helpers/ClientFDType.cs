/*
 * Seven options, from SameAsAllCalls at zero to SendBusy at six.
 */
namespace _soldeLin.Helpers
{
    public enum ClientFDType
    {
        SameAsAllCalls,
        VoiceMail,
        Extension,
        Mobile,
        ExternalNumber,
        SystemExtension,
        SendBusy
    }
}
