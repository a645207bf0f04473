using System;

namespace MyPhonePlugins
{
    public delegate void CallInfoHandler(object sender, CallStatus callInfo);
    public delegate void MyPhoneStatusHandler(object sender, MyPhoneStatus status);

    /// <summary>
    /// What the program hands to a plug-in: call and status events, and the call actions a
    /// plug-in may ask for. The program's handler also implements IExtensionInfo.
    /// </summary>
    public interface IMyPhoneCallHandler
    {
        event CallInfoHandler OnCallStatusChanged;
        event MyPhoneStatusHandler OnMyPhoneStatusChanged;
        event EventHandler<CurrentProfileChangedEventArgs> CurrentProfileChanged;
        event EventHandler<ProfileExtendedStatusChangedEventArgs> ProfileExtendedStatusChanged;

        CallStatus[] ActiveCalls { get; }
        UserProfileStatus[] Profiles { get; }
        MyPhoneStatus Status { get; }

        CallStatus MakeCall(string destination);
        CallStatus MakeCall(string destination, MakeCallOptions options);
        void DropCall(string callId);

        CallStatus BeginTransfer(string callId, string destination);
        void BlindTransfer(string callId, string destination);
        void CancelTransfer(string callId);
        void CompleteTransfer(string callId);

        void Activate(string callId);
        void ActivateEx(string callId, ActivateOptions options);
        void Hold(string callId, bool holdOn);
        void Mute(string callId);
        void SendDTMF(string callId, string dtmf);

        void SetQueueLoginStatus(bool loggedIn);
        void SetActiveProfile(int ProfileId);
        void SetProfileExtendedStatus(int ProfileId, string status);
        void Show(Views view, ShowOptions options);
    }

    /// <summary>
    /// The extension the program is logged in with.
    /// </summary>
    public interface IExtensionInfo
    {
        string Number { get; }
        string FirstName { get; }
        string LastName { get; }
    }
}
