namespace _soldeLin.ExternalContacts
{
    /// <summary>
    /// A contact-sync state shown to the user (Converters/SyncStateMessageConverter); only the
    /// Other state carries its own text in AdditionalInfo.
    /// </summary>
    public class SyncStateMessage
    {
        public SyncMessageType MsgType { get; set; }

        public string AdditionalInfo { get; set; }
    }
}
