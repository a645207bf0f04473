namespace MyPhonePlugins
{
    /// <summary>
    /// One call as plug-ins see it.
    /// </summary>
    public interface CallStatus
    {
        string CallID { get; }
        bool Incoming { get; }
        CallState State { get; }
        string OtherPartyNumber { get; }
        string OtherPartyName { get; }
        OriginatorType OriginatorType { get; }
        string Originator { get; }
        string OriginatorName { get; }
        bool IsHold { get; }
        bool IsMuted { get; }
    }

    /// <summary>
    /// One forwarding profile of the extension.
    /// </summary>
    public interface UserProfileStatus
    {
        bool IsActive { get; }
        int ProfileId { get; }
        string Name { get; }
        string CustomName { get; }
        string ExtendedStatus { get; }
    }
}
