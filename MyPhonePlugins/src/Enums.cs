using System;

namespace MyPhonePlugins
{
    /// <summary>
    /// Plug-ins and the program name some states differently; those names are aliases of one value.
    /// </summary>
    public enum CallState
    {
        Unknown = 0,
        Undefined = Unknown,
        Idle,
        Setup,
        Dialing,
        Ringing,
        Talking,
        Connected = Talking,
        Held,
        Finished,
        Ended = Finished,
        Disconnected = Finished
    }

    public enum MyPhoneStatus
    {
        Disconnected = 0,
        NoConnection = Disconnected,
        Connected,
        Ok = Connected
    }

    public enum OriginatorType
    {
        None = 0,
        Unknown,
        Extension,
        Queue,
        RingGroup,
        IvrApplication,
        VoiceMail,
        Conference,
        External
    }

    [Flags]
    public enum MakeCallOptions
    {
        None = 0,
        Default = None,
        NoUseSimpleClient = 1,
        UseSfbForDestinationAsAdContactEmail = 2
    }

    [Flags]
    public enum ActivateOptions
    {
        Default = 0,
        ChangeCurrent = 1
    }

    /// <summary>
    /// The program's views a plug-in may bring up with Show.
    /// </summary>
    public enum Views
    {
        DialPad,
        CallHistory,
        PhoneBookContacts,
        VoiceMailInfo
    }

    public enum ShowOptions
    {
        Default = 0
    }
}
