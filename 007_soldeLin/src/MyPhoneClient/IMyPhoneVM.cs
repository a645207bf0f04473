/*
 * Contracts for the phone client's main view model and its helpers. IMyPhoneVM exposes connection
 * and license flags, child view models for chat, conferences, extensions, queues, wallboard, call
 * notifications and active calls, the user's identity and web meeting details, and forwarding
 * profiles; it raises PropertyChanged and is disposable. Initialize takes the startup inputs, and
 * OnMyPhoneMessage takes protobuf messages. IDataChangedManager keeps IDataChanged controllers
 * that can be registered, unregistered, cleared together or updated together, and takes
 * notifications along with a sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Caching;
using _soldeLin.MyPhoneClient.ActiveCalls;
using _soldeLin.MyPhoneClient.BusyLamp;
using _soldeLin.MyPhoneClient.Chat;
using _soldeLin.MyPhoneClient.Devices;
using _soldeLin.MyPhoneClient.Queue;
using _soldeLin.MyPhoneClient.WebRtc;
using _soldeLin.ViewModel;
using _soldeLin.ViewModel.Wallboard;
using MyPhone.Notifications;

namespace _soldeLin.MyPhoneClient
{
    public interface IMyPhoneVM : INotifyPropertyChanged, IDisposable
    {
        Boolean IsConnected { get; }

        Boolean IsProfessionalLicense { get; }

        IChatBlock ChatBlock { get; }

        IConferenceListVM Conferences { get; }

        IChatMessagesVM ChatMessages { get; }

        IExtensionsVM Extensions { get; }

        WebRtcInboundRuleList WebRtcInboundRuleList { get; }

        Queue.IQueuesVM Queues { get; }

        IWallboardVM Wallboard { get; }

        ICallNotificationsVM CallNotifications { get; }

        IGroupsInfoVM GroupsInfo { get; }

        IActiveCallsVM ActiveCallsVM { get; }

        Boolean AllowEditForwardingRules { get; }

        Boolean AutoAnswer { get; set; }

        Boolean CanUseWebMeeting { get; }

        ChatStatusType ChatStatus { get; }

        /// <summary>
        /// Writable, unlike most members here; SetCurrentChatStatus also takes an
        /// IForwardingProfileVM and returns a ChatStatusType.
        /// </summary>
        IForwardingProfileVM CurrentProfileStatusItem { get; set; }

        Boolean DND { get; }

        String Email { get; }

        String ExtensionNumber { get; }

        String FirstName { get; }

        String FullName { get; }

        Int32 ID { get; }

        String LastName { get; }

        Int32 MissedCallsCount { get; }

        String MobileNumber { get; }

        Boolean QueueStatus { get; }

        String WebMeetingPassword { get; }

        String WebMeetingUrl { get; set; }

        String QuickMeetingLink { get; }

        String QuickMeetingOpenLink { get; }

        Boolean WmPrivateRooms { get; }

        Boolean HasCurrentProfileOverride { get; }

        String OverrideCurrentStatus { get; }

        String OverrideAttachedData { get; }

        /// <summary>
        /// Six fixed profile slots whose names follow the first six ForwardingProfileView members,
        /// Available through Exceptions.
        /// </summary>
        ForwardingProfile AvailableFwProfile { get; }

        ForwardingProfile AwayFwProfile { get; }

        ForwardingProfile OOOFwProfile { get; }

        ForwardingProfile Custom1Profile { get; }

        ForwardingProfile Custom2Profile { get; }

        ForwardingProfile Exceptions { get; }

        /// <summary>
        /// Selectable profile entries, typed as IForwardingProfileVM rather than ForwardingProfile.
        /// </summary>
        IList<IForwardingProfileVM> ProfileStatusItems { get; }

        IActiveDevices ActiveDevices { get; }

        Parkings Parkings { get; }

        ResponseSystemParameters SystemParameters { get; }

        /// <summary>
        /// Has a setter, so callers can replace the whole sequence, not only read it.
        /// </summary>
        IEnumerable<BusyLampField> BusyLampFields { get; set; }

        ChatStatusType SetCurrentChatStatus(IForwardingProfileVM profileStatus);

        void OnMyPhoneMessage(ProtoBuf.IExtensible myPhoneMessage);

        /// <summary>
        /// Takes every startup input in one call: system parameters, own extension info, an integer
        /// license type, the default command for busy lamps, and a frontend.
        /// </summary>
        void Initialize(
            ResponseSystemParameters   parameters,
            MyExtensionInfo            extensionInfo,
            Int32                      licenseType,
            System.Windows.Input.ICommand defaultBusyLampCommand,
            Views.IDeprecatedFrontend  frontend);

        void PickupSharedParkingCall(String sharedParkingName);

        VideoConferenceSettings VideoConferenceSettings { get; set; }
    }

    /// <summary>
    /// Forwarding profile entry with a numeric id plus name, custom name and extended status, all
    /// writable.
    /// </summary>
    public interface IForwardingProfileVM
    {
        String CustomName { get; set; }

        String ExtendedStatus { get; set; }

        String Name { get; set; }

        Int32 ProfileId { get; set; }
    }

    /// <summary>
    /// Controller registry; UnregisterDataController returns a Boolean result, while
    /// RegisterDataController returns nothing.
    /// </summary>
    internal interface IDataChangedManager
    {
        void ClearAll();

        /// <summary>
        /// Unlike IDataChanged.ProcessNotification, which takes a client channel, this takes an
        /// untyped sender.
        /// </summary>
        void ProcessNotification(Object sender, ProtoBuf.IExtensible message);

        void RegisterDataController(Interfaces.IDataChanged controller);

        Boolean UnregisterDataController(Interfaces.IDataChanged controller);

        void UpdateAll();
    }

    /// <summary>
    /// Notification state: LastChangedProperty gives a CallNotificationsVM.LastChanged value,
    /// Notify is read-only, and both unseen-call flags can be set.
    /// </summary>
    public interface ICallNotificationsVM
    {
        CallNotificationsVM.LastChanged LastChangedProperty { get; }

        Boolean Notify { get; }

        Boolean UnseenAbandonedCalls { get; set; }

        Boolean UnseenMissedCalls { get; set; }
    }
}
