/*
 * Holds the signed-in extension's client-side state and keeps it in step with protobuf messages
 * pushed over the phone channel. The constructor builds the child view models, which share the
 * user's number, and Initialize seeds everything from the first system parameters and extension
 * info. After that, OnMyPhoneMessage routes each message by its type to a child view model or to a
 * private Process method. Forwarding profiles are merged into _myProfiles and turned into status
 * items, and the current item is picked from the profile ids the server reports. A guard flag
 * stops a choice that came from the server from being sent back to it, while a choice made locally
 * sends change requests for the profile and, when the active profile asks for it, for the chat
 * status.
 */
namespace _soldeLin.MyPhoneClient
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Helpers;
    using Interfaces;
    using MyPhone.Notifications;
    using MyPhoneClientChannelNet;
    using ProtoBuf;
    using ViewModel;


    /// <summary>
    ///  ModelView
    /// </summary>
    public class MyPhoneVM : BaseNotifyPropertyChanged, IMyPhoneVM
    {
        /// <summary>
        /// Matched exactly, and case-sensitively, against profile names by the Exceptions property.
        /// </summary>
        public static readonly string ExceptionsProfileName = "Exceptions";
        /// <summary>
        /// True only while ProcessForwardingProfileUpdate applies a profile chosen by the server.
        /// The CurrentProfileStatusItem setter checks it so that such a change is not echoed back
        /// to the server in a RequestChangeStatus.
        /// </summary>
        private bool _serverChangeInProgress;
        private int _id;
        private bool _hasCurrentProfileOverride;
        private string? _email = string.Empty;
        private string? _overrideAttachedData;
        private int _missedCallsCount;
        /// <summary>
        /// Last profile ids reported by the server. They are kept across messages because one
        /// message may carry only one of them; ProcessForwardingProfileUpdate picks between them by
        /// _hasCurrentProfileOverride.
        /// </summary>
        private int _serverCurrentProfile;
        private int _serverCurrentProfileOverride;
        private string? _overrideCurrentStatus;
        private string? _mainWindowTitle;
        private string? _presenceWindowTitle;
        private readonly IExtensionsVM _extensions;
        private readonly ConferenceListVM _conferences;
        private readonly WebRtc.WebRtcInboundRuleList _webRtcInboundRuleList;
        private IForwardingProfileVM? _currentProfileStatusItem;
        /// <summary>
        /// Starts empty and is only filled when a full profile update makes
        /// CreateProfileStatusItems build a new collection.
        /// </summary>
        private IList<IForwardingProfileVM> _profileStatuses = new ObservableCollection<IForwardingProfileVM>();
        private readonly Queue.IQueuesVM _queues;
        private readonly IChatMessagesVM _chatMessages;
        private readonly ICallNotificationsVM _callNotifications = new CallNotificationsVM();
        private bool _queueStatus;
        private ChatStatusType _chatStatus;
        private bool _dnd;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private string _fullName = string.Empty;
        private string _mobileNumber = string.Empty;
        private bool _allowEditFwdRules = true;
        private bool _autoAnswer;
        private string _webMeetingUrl = string.Empty;
        private string _webMeetingPassword = String.Empty;
        /// <summary>
        /// Accumulated forwarding profiles, built by merging each pushed MyProfiles into it.
        /// CreateProfileStatusItems and the profile lookup properties near the end of the class
        /// read from it.
        /// </summary>
        private ForwardingProfiles _myProfiles;
        private IEnumerable<BusyLamp.BusyLampField> _busyLampFields = new List<BusyLamp.BusyLampField>();
        /// <summary>
        /// The constructor's instance uses a command that does nothing; Initialize replaces it with
        /// one wired to the real default busy lamp command.
        /// </summary>
        private BusyLamp.IJoinBusyLamps _joinBusyLamps;
        private readonly AccountsData.ProfileInfoRow? _profile;
        private readonly ViewModel.Switchboard.SwitchboardVM? _switchboard;
        private readonly ViewModel.Wallboard.IWallboardVM? _wallboard;
        private readonly IResourceLoader? _source;
        private readonly IGroupsInfoVM? _groupsInfo;
        private readonly Chat.IChatBlock? _chatBlock;
        private readonly IActiveCallsVM? _activeCallsVM;
        /// <summary>
        /// Replaced whole by Initialize, then updated field by field by ProcessSystemParameters.
        /// </summary>
        private ResponseSystemParameters _systemParameters = new ResponseSystemParameters();
        private bool _isConnected;
        private string? _QuickMeetingLink;
        private string? _QuickMeetingOpenLink;
        private VideoConferenceSettings? _videoConferenceSettings;
        /// <summary>
        /// Replaced by a deep copy on a full parking update and merged into on incremental ones.
        /// </summary>
        private Parkings? _parkings = new Parkings();
        private Devices.ActiveDevices _activeDevices = new();
        private bool _wmPrivateRooms;
        /// <summary>
        /// Starts true and is recomputed from the license bits in Initialize.
        /// </summary>
        private bool _isProfessionalLicense = true;
        
        public MyPhoneVM(AccountsData.ProfileInfoRow? profile, ViewModel.Switchboard.SwitchboardVM? switchboard, ViewModel.Wallboard.IWallboardVM? wallboard, IResourceLoader? source)
        {
            _profile = profile;
            // Empty when there is no profile. The same value is handed to the active call factory,
            // the chat messages, the groups and the queues, so they all share one idea of the
            // user's own number.
            string myNumber = profile == null ? string.Empty : profile.User;

            _chatBlock = new Chat.ChatBlock(_profile, Biz.Instance);

            _switchboard = switchboard;
            _wallboard = wallboard;
            _source = source;
            _conferences = new ConferenceListVM(source);
            // The factory lambda captures _source and myNumber, so every ActiveCallInfo created
            // later for a local connection gets the resource loader and the user's own number.
            _activeCallsVM = new ActiveCallsVM(lc => new ActiveCallInfo(lc, _source, myNumber));
            _extensions = new ExtensionsVM(_switchboard);
            _chatMessages = new ChatMessagesVM(myNumber, AllUserPresenceInfoVM.Instance, this);
            _groupsInfo = new GroupsInfoVM(_switchboard, _activeCallsVM, _source, myNumber);
            // The queues share the switchboard, the wallboard and the active calls with the other
            // children, and they get the same call notifications instance that MissedCallsCount
            // updates.
            _queues = new Queue.QueuesVM(_switchboard, _wallboard, _activeCallsVM, _callNotifications, myNumber, _source);
            _webRtcInboundRuleList = new WebRtc.WebRtcInboundRuleList();

            // Without a profile, both titles come straight from resource strings. With one, they
            // are built from the user's number and name by UpdateTitleInfo.
            if (profile == null)
            {
                MainWindowTitle = _source.GetString("MainTitle");
                PresenceWindowTitle = _source.GetString("PresenceInfoTitle");
            }
            else
            {
                ExtensionNumber = profile.User;
                // The profile name goes into FirstName while LastName stays empty, so the title
                // shows the profile name after the number until the server sends real names.
                FirstName = profile.ProfileName;
                UpdateTitleInfo();
            }

            // A placeholder instance so that members using _joinBusyLamps have an object before
            // Initialize runs.
            _joinBusyLamps = new BusyLamp.JoinBusyLamps(new Telerik.Windows.Controls.DelegateCommand(x => { }), this);

        }

        public IGroupsInfoVM GroupsInfo => _groupsInfo;
        public IActiveCallsVM? ActiveCallsVM => _activeCallsVM;
        /// <summary>
        /// Returns the collection owned by the active calls view model itself, so bindings see its
        /// changes directly.
        /// </summary>
        public ObservableCollection<IActiveCallInfo> ActiveCalls => ActiveCallsVM.ActiveCalls;

        /// <summary>
        /// Derives FullName from whichever name parts are present. For example, "Ann" and "" give
        /// "Ann", "" and "Lee" give "Lee", "Ann" and "Lee" give "Ann Lee", and two empty parts give
        /// "". Both window titles are then rebuilt from the extension number and that full name.
        /// </summary>
        private void UpdateTitleInfo()
        {
            if (string.IsNullOrEmpty(FirstName))
                FullName = LastName;
            else
                if (string.IsNullOrEmpty(LastName))
                FullName = FirstName;
            else
                FullName = FirstName + " " + LastName;

            // The main title combines a fixed prefix, the extension number and the full name.
            MainWindowTitle = $"VoxDesk - {ExtensionNumber} {FullName}";
            PresenceWindowTitle = $"{_source.GetString("PresenceInfoTitle")} - {ExtensionNumber} {FullName}";
        }

        /// <summary>
        /// Initializes the model
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="extensionInfo">The extension info.</param>
        /// <param name="licenseType">Type of the license.</param>
        /// <param name="defaultBusyLampCommand">The default busy lamp command.</param>
        /// <param name="frontend">The frontend.</param>
        public void Initialize(ResponseSystemParameters parameters, MyExtensionInfo extensionInfo, int licenseType, System.Windows.Input.ICommand? defaultBusyLampCommand, Views.IDeprecatedFrontend frontend)
        {
            // Tests the bit with value 4 in the license flags. For example, 5 & 4 = 4 gives true
            // and 3 & 4 = 0 gives false.
            IsProfessionalLicense = (licenseType & 4) != 0;

            // The queues view model keeps its own copy of the flag, so it has to be pushed here
            // whenever it is recomputed.
            _queues.IsProfessionalLicense = IsProfessionalLicense;

            // Without a professional license, wallboard and queue manager modes are switched back
            // to user mode; any other mode is left as it is.
            if (!IsProfessionalLicense)
            {
                if (_switchboard.SwitchboardMode == ViewModel.Switchboard.SwitchboardMode.WallboardMode ||
                    _switchboard.SwitchboardMode == ViewModel.Switchboard.SwitchboardMode.QueueManagerMode)
                {
                    _switchboard.SwitchboardMode = ViewModel.Switchboard.SwitchboardMode.UserMode;
                }
            }


            // Rebuilt here because the frontend is first known in Initialize.
            _activeDevices = new Devices.ActiveDevices(frontend, Biz.Instance);
            _systemParameters = parameters;
            // Parsed from the initial parameters. Later pushes re-parse it only when they carry
            // WebMeetingParameters.
            VideoConferenceSettings = GetVideoConferenceSettings(_systemParameters);
            // Must come before ProcessMyExtensionInfo, because processing profiles and shared busy
            // lamps calls into _joinBusyLamps, which should then be the instance that holds the
            // real default command.
            _joinBusyLamps = new BusyLamp.JoinBusyLamps(defaultBusyLampCommand, this);
            // The first extension info goes through the same path as later pushes, so a full
            // profile update here builds the status items and selects the current one.
            ProcessMyExtensionInfo(extensionInfo);
            // Local and remote groups are both loaded from the channel before the connection is
            // flagged.
            _groupsInfo.PopulateLocalGroups(App.Channel);
            _groupsInfo.PopulateRemoteGroups(App.Channel);
            // The setter only notifies on a change, so repeated initialization raises at most one
            // notification.
            IsConnected = true;


            if (SystemParameters != null)
            {
                // WebMeetingUrl is read from the initial parameters only; ProcessSystemParameters
                // does not copy WebMeetingURI.
                WebMeetingUrl = SystemParameters.WebMeetingURI;
            }

            // Active calls receive the same extension info after this class has processed it.
            _activeCallsVM.ACUpdate(extensionInfo);

            // Conferences and extensions load their initial data straight from the channel, after
            // the profile and group state has been set.
            _conferences.LoadDataFromChannel(App.Channel);
            Extensions.LoadExtensions(App.Channel.AllExtensions);
        }

        /// <summary>
        /// Builds the status items in a fixed order: Available, Away, Out of office, Custom 1,
        /// Custom 2. Profiles not present are skipped.
        /// </summary>
        private ObservableCollection<IForwardingProfileVM> CreateProfileStatusItems()
        {
            ObservableCollection<IForwardingProfileVM> profiles = new ObservableCollection<IForwardingProfileVM>();

            if (AvailableFwProfile != null)
            {
                // Arguments are the profile id, the server's profile name (which
                // SetCurrentChatStatus later switches on) and a localized display label; Id must
                // have a value.
                ForwardingProfileVM available = new ForwardingProfileVM(AvailableFwProfile.Id.Value, AvailableFwProfile.Name, _source.GetString("Available"),
                    AvailableFwProfile.CustomMessage);
                profiles.Add(available);
            }

            if (AwayFwProfile != null)
            {
                ForwardingProfileVM away = new ForwardingProfileVM(AwayFwProfile.Id.Value, AwayFwProfile.Name, _source.GetString("Away"), AwayFwProfile.CustomMessage);
                profiles.Add(away);
            }

            if (OOOFwProfile != null)
            {
                ForwardingProfileVM dnd = new ForwardingProfileVM(OOOFwProfile.Id.Value, OOOFwProfile.Name, _source.GetString("DND"), OOOFwProfile.CustomMessage);
                profiles.Add(dnd);
            }

            if (Custom1Profile != null)
            {
                // The label falls back from the profile's own custom name to the system wide
                // Custom1Name and then to the profile name. For example, CustomName "" and
                // Custom1Name "Lunch" give "Lunch", and if both are empty the label is "Custom 1".
                string name = Custom1Profile.CustomName;
                if (string.IsNullOrEmpty(name))
                {
                    if (SystemParameters != null && !string.IsNullOrEmpty(SystemParameters.Custom1Name))
                    {
                        name = SystemParameters.Custom1Name;
                    }
                    else
                    {
                        name = Custom1Profile.Name;
                    }
                }

                ForwardingProfileVM custom1 = new ForwardingProfileVM(Custom1Profile.Id.Value,
                    Custom1Profile.Name, name, Custom1Profile.CustomMessage);
                profiles.Add(custom1);
            }

            if (Custom2Profile != null)
            {
                // The same fallback chain as Custom 1, using Custom2Name.
                string name = Custom2Profile.CustomName;
                if (string.IsNullOrEmpty(name))
                {
                    if (SystemParameters != null && !string.IsNullOrEmpty(SystemParameters.Custom2Name))
                    {
                        name = SystemParameters.Custom2Name;
                    }
                    else
                    {
                        name = Custom2Profile.Name;
                    }
                }

                ForwardingProfileVM custom2 = new ForwardingProfileVM(Custom2Profile.Id.Value, Custom2Profile.Name, name,
                    Custom2Profile.CustomMessage);
                profiles.Add(custom2);
            }


            return profiles;
        }

        /// <summary>
        /// Merges the pushed profiles into _myProfiles and then either rebuilds the status list or
        /// patches the custom names and extended statuses of the profiles carried in this message.
        /// </summary>
        private void ProcessForwardingProfiles(MyExtensionInfo extensionInfo)
        {
            // Merge incremental changes into old profiles - is backwards compatible with current myphone as it 
            // sends the full response profiles if no Action is set
            MyPhoneClientChannelNet.PublicAPI.JoinTool.Merge<ForwardingProfiles>(ref _myProfiles, extensionInfo.MyProfiles);

            // If this is a full push, just recreate the data
            if (extensionInfo.Action == ActionType.FullUpdate)
            {
                // A new collection object replaces the old one, so the ProfileStatusItems setter
                // notifies. CurrentProfileStatusItem may still refer to an item of the old list;
                // ProcessForwardingProfileUpdate compares by ProfileId and only reselects when the
                // id differs.
                ProfileStatusItems = CreateProfileStatusItems();
                return;
            }

            // Only the profiles carried in this message are walked, not the whole merged set.
            List<ForwardingProfile> profiles = extensionInfo.MyProfiles.Items.ToList();

            // Update extended statuses of some of our profiles
            foreach (ForwardingProfile profile in profiles)
            {
                // Custom names are patched only while the status list held by
                // DialPadOperationsVM's current user profile info has items.
                if (DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems.Count > 0)
                {
                    // A null CustomName means the field was not sent and leaves the name as it is.
                    // The lookup below expects the status list to hold an item with this profile's
                    // id.
                    if (Custom1Profile != null && profile.Id == Custom1Profile.Id && profile.CustomName != null)
                    {
                        if (profile.CustomName.Length == 0)
                        {
                            // The status item is found by profile id, since the list skips
                            // absent profiles. An empty custom name from the server means the
                            // system wide Custom1Name is shown instead.
                            ProfileStatusItems.First(x => x.ProfileId == Custom1Profile.Id).CustomName = SystemParameters.Custom1Name;
                            Custom1Profile.CustomName = SystemParameters.Custom1Name;
                        }
                        else
                        {
                            ProfileStatusItems.First(x => x.ProfileId == Custom1Profile.Id).CustomName = profile.CustomName;
                            // The stored profile is updated as well, so a later rebuild of the
                            // list shows the same label.
                            Custom1Profile.CustomName = profile.CustomName;
                        }
                    }
                    if (Custom2Profile != null && profile.Id == Custom2Profile.Id && profile.CustomName != null)
                    {
                        if (profile.CustomName.Length == 0)
                        {
                            // An empty name falls back to the system wide Custom2Name.
                            ProfileStatusItems.First(x => x.ProfileId == Custom2Profile.Id).CustomName = SystemParameters.Custom2Name;
                            Custom2Profile.CustomName = SystemParameters.Custom2Name;
                        }
                        else
                        {
                            ProfileStatusItems.First(x => x.ProfileId == Custom2Profile.Id).CustomName = profile.CustomName;
                            Custom2Profile.CustomName = profile.CustomName;
                        }
                    }
                }
                // Each non-null custom message is forwarded both to the dial pad view model and to
                // the plugin handler; the profile Id is expected to have a value here.
                if (profile.CustomMessage != null)
                {
                    DialPadOperationsVM.Instance.ChangeExtendedStatus(profile.Id!.Value, profile.CustomMessage);
                    PluginLoader.callHandler.OnProfileExtendedStatusChanged(profile.Id!.Value, profile.CustomMessage);
                }
            }
        }

        /// <summary>
        /// Fallback settings with empty arrays rather than nulls, so consumers can enumerate every
        /// list without null checks.
        /// </summary>
        private VideoConferenceSettings GetDefaultVidoeConferenceSettings()
        {
            VideoConferenceSettings videoConferenceSettings = new VideoConferenceSettings();
            videoConferenceSettings.Bitrates = new int[0];
            videoConferenceSettings.Mcus = new Mcu[0];
            videoConferenceSettings.VideoFormats = new string[0];
            videoConferenceSettings.BitratesWithNames = new Bandwidth[0];
            return videoConferenceSettings;
        }
        /// <summary>
        /// Formats a bitrate with the "Kbps" format string looked up in the application resources,
        /// passing the number as the format argument.
        /// </summary>
        private string kbsFormater(int kbs)
        {
            return string.Format((string)App.Current.TryFindResource("Kbps"), kbs.ToString(""));
        }
        /// <summary>
        /// Returns the defaults when the parameters carry no web meeting JSON or the JSON cannot be
        /// parsed; otherwise returns the parsed settings with their bitrate labels filled in.
        /// </summary>
        private VideoConferenceSettings GetVideoConferenceSettings(ResponseSystemParameters systemParameters)
        {
            if (string.IsNullOrEmpty(systemParameters.WebMeetingParameters))
            {
                return GetDefaultVidoeConferenceSettings();
            }

            try
            {
                // The null-forgiving operator relies on the emptiness check above.
                VideoConferenceSettings result = Newtonsoft.Json.JsonConvert.DeserializeObject<VideoConferenceSettings>(systemParameters.WebMeetingParameters!);

                // A JSON payload without bitrates becomes an empty array, so the Select below
                // always has a sequence to work on.
                if (result.Bitrates == null)
                {
                    result.Bitrates = new int[0];
                }

                // Pairs each bitrate with a label. For example, Bitrates [512, 1024] give two
                // Bandwidth entries, each labelled by kbsFormater with its own number.
                result.BitratesWithNames = result.Bitrates.Select(b => new Bandwidth(b, kbsFormater(b))).ToArray();

                return result;
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return GetDefaultVidoeConferenceSettings();
            }
        }

        /// <summary>
        /// Applies a partial parameters push: each field that is present in the message overwrites
        /// the same field of the stored SystemParameters, and absent fields keep their old values.
        /// </summary>
        private void ProcessSystemParameters(ResponseSystemParameters respParams)
        {
            if (respParams.Custom1Name != null)
            {
                SystemParameters.Custom1Name = respParams.Custom1Name;
            }

            if (respParams.Custom2Name != null)
            {
                SystemParameters.Custom2Name = respParams.Custom2Name;
            }

            if (respParams.IntercomDialCode != null)
            {
                SystemParameters.IntercomDialCode = respParams.IntercomDialCode;
            }

            if (respParams.VmailDialCode != null)
            {
                SystemParameters.VmailDialCode = respParams.VmailDialCode;
            }

            if (respParams.WebRtcGatewayDn != null)
            {
                SystemParameters.WebRtcGatewayDn = respParams.WebRtcGatewayDn;
            }

            if (respParams.WebMeetingParameters != null)
            {
                // Video settings are re-parsed from the pushed message itself, not from the stored
                // parameters.
                VideoConferenceSettings = GetVideoConferenceSettings(respParams);
            }


            if (respParams.WebMeetingBestMCU != null)
            {
                SystemParameters.WebMeetingBestMCU = respParams.WebMeetingBestMCU;
            }
            if (respParams.ChatIsEnabled != null)
            {
                SystemParameters!.ChatIsEnabled = respParams.ChatIsEnabled;
            }
            if (respParams.ConfCallParticipants != null)
            {
                SystemParameters!.ConfCallParticipants = respParams.ConfCallParticipants;
            }
            // The fields above are changed in place on the same object, so one notification is
            // raised by hand at the end to refresh bindings on SystemParameters.
            OnPropertyChanged(nameof(SystemParameters));
        }

        /// <summary>
        /// Keeps _parkings current: a full update replaces it and any other update is merged in. In
        /// both cases the busy lamps are told afterwards.
        /// </summary>
        private void ProcessParkings(Parkings parkings)
        {
            if (parkings.Action == ActionType.FullUpdate)
            {
                // protobuf-net's DeepClone makes the stored copy independent of the message
                // object.
                _parkings = Serializer.DeepClone(parkings);
            }
            else if (parkings != null)
            {
                MyPhoneClientChannelNet.PublicAPI.JoinTool.Merge(ref _parkings, parkings);
            }

            // Runs after the store is updated, so busy lamps read the new parking state.
            _joinBusyLamps.ParkingsUpdated();
        }

        /// <summary>
        /// Applies one extension info push. Nearly every field is optional and is applied only when
        /// present, because incremental pushes carry just the parts that changed.
        /// </summary>
        private void ProcessMyExtensionInfo(MyExtensionInfo extensionInfo)
        {
            // WebRTC inbound rules are handed the whole message and handled by their own
            // processor.
            WebRtc.WebRtcInboundRuleProcessor.HandleWebRtcInboundRules(_webRtcInboundRuleList, extensionInfo);

            // Profiles are processed before ProcessForwardingProfileUpdate below, because a full
            // update rebuilds the status list that the update then searches by profile id.
            if (extensionInfo.MyProfiles != null)
            {
                ProcessForwardingProfiles(extensionInfo);
                _joinBusyLamps.ForwardingProfilesUpdated();
            }

            _activeDevices.ProcessDeviceRegistrations(extensionInfo);

            if (extensionInfo.Id != null)
                ID = extensionInfo.Id!.Value;

            ProcessForwardingProfileUpdate(extensionInfo);
            // Biz is notified only when the permission actually changes, not on every push that
            // carries it.
            if (extensionInfo.AllowEditFwRules.HasValue)
            {
                if (AllowEditForwardingRules != extensionInfo.AllowEditFwRules.Value)
                {
                    AllowEditForwardingRules = extensionInfo.AllowEditFwRules.Value;
                    Biz.Instance.OnUpdateCallForwardingInfo();
                }
            }

            if (extensionInfo.QueueStatus.HasValue)
                QueueStatus = extensionInfo.QueueStatus.Value;



            if (extensionInfo.DND.HasValue)
                DND = extensionInfo.DND.Value;

            // The chat status change event fires only on a real change.
            if (extensionInfo.ChatStatus.HasValue)
            {
                if (ChatStatus != extensionInfo.ChatStatus.Value)
                {
                    ChatStatus = extensionInfo.ChatStatus.Value;
                    Biz.Instance.OnChatStatusChanged(new Helpers.ChatStatusEventArgs(ChatStatus));
                }
            }

            if (extensionInfo.MobileNumber != null && MobileNumber != extensionInfo.MobileNumber)
            {
                MobileNumber = extensionInfo.MobileNumber;
            }

            if (extensionInfo.Email != null && Email != extensionInfo.Email)
            {
                Email = extensionInfo.Email;
            }
            if (extensionInfo.QuickMeetingLink != null)
                QuickMeetingLink = extensionInfo.QuickMeetingLink;

            if (extensionInfo.QuickMeetingOpenLink != null)
                QuickMeetingOpenLink = extensionInfo.QuickMeetingOpenLink;

            if (extensionInfo.WmPrivateRooms != null)
            {
                WmPrivateRooms = (bool)extensionInfo.WmPrivateRooms;
            }

            // Missed calls drive the unseen flag. For example, a count of 3 sets UnseenMissedCalls
            // to true, and a count of 0 clears it.
            if (extensionInfo.MissedCallsCount != null && MissedCallsCount != extensionInfo.MissedCallsCount)
            {
                MissedCallsCount = extensionInfo.MissedCallsCount!.Value;
                _callNotifications.UnseenMissedCalls = MissedCallsCount > 0;

            }

            // Collects number and name changes, so the titles are rebuilt only once per message,
            // after all three fields have been applied.
            bool updateTitle = false;

            if (extensionInfo.Number != null)
            {
                ExtensionNumber = extensionInfo.Number;
                updateTitle = true;
            }

            if (extensionInfo.FirstName != null)
            {
                FirstName = extensionInfo.FirstName;
                updateTitle = true;
            }
            if (extensionInfo.LastName != null)
            {
                LastName = extensionInfo.LastName;
                updateTitle = true;
            }
            if (extensionInfo.WebMeetingMD5Password != null)
            {
                // The value is stored exactly as received.
                WebMeetingPassword = extensionInfo.WebMeetingMD5Password;
            }

            if (updateTitle)
                UpdateTitleInfo();
        }


        /// <summary>
        /// Stores the server's profile state and shared busy lamps, then selects the status item
        /// whose ProfileId matches the profile in force, without sending that selection back to the
        /// server.
        /// </summary>
        private void ProcessForwardingProfileUpdate(MyExtensionInfo extensionInfo)
        {
            if (extensionInfo.HasCurrentProfileOverride != null)
            {
                HasCurrentProfileOverride = extensionInfo.HasCurrentProfileOverride!.Value;
            }

            if (extensionInfo.CurrentProfile != null)
            {
                _serverCurrentProfile = extensionInfo.CurrentProfile!.Value;
            }

            if (extensionInfo.CurrentProfileOverride != null)
            {
                _serverCurrentProfileOverride = extensionInfo.CurrentProfileOverride!.Value;
            }

            if (extensionInfo.OverrideCurrentStatus != null)
            {
                OverrideCurrentStatus = extensionInfo.OverrideCurrentStatus;
            }

            if (extensionInfo.OverrideAttachedData != null)
            {
                OverrideAttachedData = extensionInfo.OverrideAttachedData;
            }

            if (extensionInfo.SharedBlfs != null)
            {
                // Shared busy lamps are applied before the early return, so they are handled even
                // when the message has no profile fields.
                _joinBusyLamps.Update(extensionInfo.SharedBlfs);
            }

            // When none of the three profile fields is present, the stored ids are unchanged and
            // the selection is left alone.
            if (extensionInfo.HasCurrentProfileOverride == null && extensionInfo.CurrentProfile == null && extensionInfo.CurrentProfileOverride == null)
                return;

            // The override id wins while an override is active. For example, an override flag of
            // true, an override id of 7 and a current id of 3 give 7; with the flag false the
            // result is 3.
            int id = _hasCurrentProfileOverride ? _serverCurrentProfileOverride : _serverCurrentProfile;
            // Skips the rest when the selected item already has that id, so no setter side effects
            // run.
            if (CurrentProfileStatusItem != null && id == CurrentProfileStatusItem.ProfileId)
                return;

            // The flag must stay set across the setter call below and be cleared afterwards;
            // otherwise the setter would send a RequestChangeStatus for a change the server made
            // itself.
            _serverChangeInProgress = true;

            // When no item has that id, for example before a full profile update has built the
            // list, the selection stays as it is.
            IForwardingProfileVM match = ProfileStatusItems.FirstOrDefault(d => d.ProfileId == id);

            if (match != null)
            {
                CurrentProfileStatusItem = match;
            }

            _serverChangeInProgress = false;
        }

        public int ID
        {
            get => _id;
            private set
            {
                _id = value; OnPropertyChanged(nameof(ID));
            }
        }

        public int MissedCallsCount
        {
            get => _missedCallsCount;
            private set { _missedCallsCount = value; OnPropertyChanged(nameof(MissedCallsCount)); }
        }

        /// <summary>
        /// A plain auto property with no change notification; bindings see number changes through
        /// the titles that UpdateTitleInfo rebuilds.
        /// </summary>
        public string? ExtensionNumber { get; private set; }

        /// <summary>
        /// Notifies Email and CanUseWebMeeting only when the value actually changes.
        /// </summary>
        public string? Email
        {
            get => _email;
            private set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged(nameof(Email));
                    OnPropertyChanged(nameof(CanUseWebMeeting));
                }
            }
        }

        public string? OverrideCurrentStatus
        {
            get => _overrideCurrentStatus;
            private set
            {
                if (_overrideCurrentStatus != value)
                {
                    _overrideCurrentStatus = value;
                    OnPropertyChanged(nameof(OverrideCurrentStatus));
                }
            }
        }

        public string? OverrideAttachedData
        {
            get => _overrideAttachedData;
            private set
            {
                if (_overrideAttachedData != value)
                {
                    _overrideAttachedData = value;
                    OnPropertyChanged(nameof(OverrideAttachedData));
                }
            }
        }

        public bool QueueStatus
        {
            get => _queueStatus;
            private set { _queueStatus = value; OnPropertyChanged(nameof(QueueStatus)); }
        }

        public bool HasCurrentProfileOverride
        {
            get => _hasCurrentProfileOverride;
            private set { _hasCurrentProfileOverride = value; OnPropertyChanged(nameof(HasCurrentProfileOverride)); }
        }

        /// <summary>
        /// Gets a value indicating whether DND.
        /// </summary>
        /// <value>
        ///   <c>true</c> if DND; otherwise, <c>false</c>.
        /// </value>
        public bool DND
        {
            // Only a real change notifies. Turning DND on also turns auto answer off through the
            // AutoAnswer setter, which saves that state if auto answer was on.
            get => _dnd;
            private set
            {
                if (_dnd != value)
                {
                    _dnd = value;
                    OnPropertyChanged(nameof(DND));
                    if (_dnd)
                    {
                        // if dnd is enabled autoanswer has to be disabled
                        AutoAnswer = false;
                    }
                }
            }
        }

        public bool AllowEditForwardingRules
        {
            get => _allowEditFwdRules;
            private set { _allowEditFwdRules = value; OnPropertyChanged(nameof(AllowEditForwardingRules)); }
        }

        public ChatStatusType ChatStatus
        {
            get => _chatStatus;
            private set
            {
                _chatStatus = value;
                OnPropertyChanged(nameof(ChatStatus));
                // Also notifies "ChatStatusToolTip" by name, so bindings on that name refresh
                // together with the status.
                OnPropertyChanged("ChatStatusToolTip");
            }
        }

        public string FirstName
        {
            get => _firstName;
            private set { _firstName = value; OnPropertyChanged(nameof(FirstName)); }
        }

        public string LastName
        {
            get => _lastName;
            private set { _lastName = value; OnPropertyChanged(nameof(LastName)); }
        }

        /// <summary>
        /// Notifies only when the combined name actually changes, since UpdateTitleInfo assigns it
        /// on every title rebuild.
        /// </summary>
        public string FullName
        {
            get => _fullName;
            private set
            {
                if (_fullName != value)
                {
                    _fullName = value;
                    OnPropertyChanged(nameof(FullName));
                }
            }
        }

        public string MobileNumber
        {
            get => _mobileNumber;
            private set { _mobileNumber = value; OnPropertyChanged(nameof(MobileNumber)); }
        }

        public bool CanUseWebMeeting => true;

        /// <summary>
        /// Settable from outside; Initialize assigns it from the system parameters.
        /// </summary>
        public string WebMeetingUrl
        {
            get => _webMeetingUrl;
            set
            {
                if (_webMeetingUrl != value)
                {
                    _webMeetingUrl = value;
                    OnPropertyChanged(nameof(WebMeetingUrl));
                    OnPropertyChanged(nameof(CanUseWebMeeting));
                }
            }
        }
        public bool WmPrivateRooms
        {
            get => _wmPrivateRooms;
            set
            {
                _wmPrivateRooms = value;
                OnPropertyChanged(nameof(WmPrivateRooms));
            }
        }

        public string WebMeetingPassword
        {
            get => _webMeetingPassword;
            private set
            {
                if (_webMeetingPassword != value)
                {
                    _webMeetingPassword = value;
                    OnPropertyChanged(nameof(WebMeetingPassword));
                    OnPropertyChanged(nameof(CanUseWebMeeting));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic answer].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatic answer]; otherwise, <c>false</c>.
        /// </value>
        public bool AutoAnswer
        {
            get => _autoAnswer;
            set
            {
                // Only a real change is saved, so setting the same value, including DND switching
                // off an auto answer that is already off, sends nothing.
                if (value != _autoAnswer)
                {
                    _autoAnswer = value;
                    OnPropertyChanged(nameof(AutoAnswer));
                    // since this field only affects the sent profile state we do not need to wait for callback from myphone.
                    DialPadOperationsVM.Instance.SaveAutoAnswerField(value ? PendingProfileUpdate.AProfileStates.EnableAutoAnswer : PendingProfileUpdate.AProfileStates.DisableAutoAnswer);
                }
            }
        }


        public string? QuickMeetingLink
        {
            get => _QuickMeetingLink;
            set
            {
                _QuickMeetingLink = value;
                OnPropertyChanged(nameof(QuickMeetingLink));
            }
        }

        public string? QuickMeetingOpenLink
        {
            get => _QuickMeetingOpenLink;
            set
            {
                _QuickMeetingOpenLink = value;
                OnPropertyChanged(nameof(QuickMeetingOpenLink));
            }
        }

        /// <summary>
        /// The selected forwarding profile status. Every real change notifies the plugins and
        /// updates the chat status; only changes made locally are sent to the server as a profile
        /// change.
        /// </summary>
        public IForwardingProfileVM? CurrentProfileStatusItem
        {
            get => _currentProfileStatusItem;
            set
            {
                if (_currentProfileStatusItem != value)
                {
                    // -1 stands for "no item" in the plugin notification, both for the old and for
                    // the new value.
                    int oldProfileId = _currentProfileStatusItem != null ? _currentProfileStatusItem.ProfileId : -1;
                    _currentProfileStatusItem = value;
                    int newProfileId = _currentProfileStatusItem != null ? _currentProfileStatusItem.ProfileId : -1;

                    // Plugins are told about every change, including ones that come from the
                    // server.
                    PluginLoader.callHandler.OnCurrentProfileChanged(oldProfileId, newProfileId);

                    if (!_serverChangeInProgress)
                    {
                        SetCurrentProfile(value);
                    }
                    // Chat status follows every change, including changes the server made.
                    SetCurrentChatStatus(value);
                    OnPropertyChanged(nameof(CurrentProfileStatusItem));
                }
            }
        }

        /// <summary>
        /// Sends a profile change request carrying the profile id and its extended status. Nothing
        /// is sent when the channel is missing or unauthenticated or the item is null, and errors
        /// are logged rather than rethrown.
        /// </summary>
        private void SetCurrentProfile(IForwardingProfileVM profileStatus)
        {
            try
            {
                if (App.Channel != null && App.Channel.IsAuthenticated)
                {
                    RequestChangeStatus request = new RequestChangeStatus();
                    if (profileStatus != null)
                    {
                        request.ProfileId = profileStatus.ProfileId;
                        request.CustomMessage = profileStatus.ExtendedStatus;
                        Log.Info("Calling myphone to change profile status for profile id :" + profileStatus.ProfileId);
                        // The request is asynchronous; the acknowledgement goes to
                        // ResponseHelper.ResponseAcknowledgementReceived.
                        App.Channel.BeginRequest(request, ResponseHelper.ResponseAcknowledgementReceived, null);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when setting current profile");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// When the active profile is set to derive chat status from the forwarding profile, maps
        /// the profile name to a chat status and requests it from the server if it differs from the
        /// current one.
        /// </summary>
        public ChatStatusType SetCurrentChatStatus(IForwardingProfileVM profileStatus)
        {
            try
            {
                // The status held before any request, which is what the method returns.
                ChatStatusType toRet = ChatStatus;

                if (App.Channel != null && App.Channel.IsAuthenticated)
                {
                    var profile = Biz.Instance.GetActiveProfile();

                    if (profile != null && profile.UseChatStatusFromProfile)
                    {
                        // Names that match no case keep this Online default.
                        ChatStatusType chatState = ChatStatusType.Online;
                        if (profileStatus != null)
                        {
                            // Matched on the lower-cased server profile name. For example, "Custom
                            // 2" becomes "custom 2" and maps to DoNotDisturb, while "Away" maps to
                            // Away.
                            switch (profileStatus.Name.ToLower())
                            {
                                case "available":
                                case "custom 1":

                                    chatState = ChatStatusType.Online;
                                    break;
                                case "away":
                                    chatState = ChatStatusType.Away;
                                    break;
                                case "out of office":
                                case "custom 2":
                                    chatState = ChatStatusType.DoNotDisturb;
                                    break;
                            }

                            // Requests only a real change. The local ChatStatus is not set here;
                            // it changes later when an extension info push carries the new status.
                            if (chatState != toRet)
                            {
                                RequestChangeStatus request = new RequestChangeStatus();
                                request.ChatStatus = chatState;
                                App.Channel.BeginRequest(request, ResponseHelper.ResponseAcknowledgementReceived, null);
                            }
                        }
                    }
                }
                // Returns the status held before the call, not the requested one.
                return toRet;
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when setting current chat status");
                Log.Exception(ex);
            }
            // Reached only after an exception was logged.
            return ChatStatusType.Online;
        }

        public IEnumerable<BusyLamp.BusyLampField> BusyLampFields
        {
            get => _busyLampFields;
            set
            {
                // Compares references, so assigning a new sequence with the same content still
                // notifies.
                if (_busyLampFields != value)
                {
                    _busyLampFields = value;
                    OnPropertyChanged(nameof(BusyLampFields));
                }
            }
        }


        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            _chatMessages.Dispose();
            _extensions.Dispose();
            _joinBusyLamps.Dispose();
            _webRtcInboundRuleList.Dispose();
        }
        /// <summary>
        /// Dispatches each pushed message by its type, with the first matching branch winning; the
        /// conference list is then offered every message, whatever its type.
        /// </summary>
        public void OnMyPhoneMessage(IExtensible myPhoneMessage)
        {
            if (myPhoneMessage is Groups)
            {
                _groupsInfo.ProcessNotification((myPhoneMessage as Groups)!);
            }
            else
            if (myPhoneMessage is ResponseExtensionsChanged)
            {
                _extensions.RefreshExtensions((ResponseExtensionsChanged)myPhoneMessage, App.Channel.AllExtensions);
            }
            else
            if (myPhoneMessage is Queues)
            {
                _queues.ProcessNotification(App.Channel!, myPhoneMessage);
            }
            else
            if (myPhoneMessage is Parkings)
            {
                // The stored parkings are updated first, then the same message goes on to the
                // active calls.
                Parkings parkings = myPhoneMessage as Parkings;
                ProcessParkings(parkings);
                _activeCallsVM.ACUpdate(parkings);
            }
            else
            if (myPhoneMessage is IVRs)
            {
                _activeCallsVM.ACUpdate((IVRs)myPhoneMessage);
            }
            else
            if (myPhoneMessage is MyExtensionInfo)
            {
                // This class processes the extension info before the active calls view model sees
                // it.
                ProcessMyExtensionInfo(myPhoneMessage as MyExtensionInfo);
                _activeCallsVM.ACUpdate((MyExtensionInfo)myPhoneMessage);
            }
            else
            if (myPhoneMessage is ResponseSystemParameters)
            {
                ProcessSystemParameters(myPhoneMessage as ResponseSystemParameters);
            }

            // Runs for every message, including types handled by none of the branches above.
            _conferences.ProcessNotification(App.Channel, myPhoneMessage);
        }

        /// <summary>
        /// Looks up a shared parking by its number and hands its first waiting call to
        /// DialPadOperationsVM.ParkCall. It returns silently at the first missing piece: no
        /// authenticated channel, no parking items, no parking with that number, or no waiting
        /// call.
        /// </summary>
        public void PickupSharedParkingCall(string? sharedParkingName)
        {
            if (App.Channel == null || !App.Channel.IsAuthenticated)
            {
                return;
            }

            if (_parkings.Items == null)
            {
                return;
            }

            // The name is matched exactly against each parking's Number.
            ParkingInfo? pi = _parkings.Items.FirstOrDefault(x => x.Number == sharedParkingName);
            if (pi == null)
            {
                return;
            }

            if (pi.WaitingCalls == null ||
                pi.WaitingCalls.Items == null)
            {
                return;
            }

            // Only the first waiting call is taken.
            LocalConnection? lc = pi.WaitingCalls.Items.FirstOrDefault();
            if (lc == null)
                return;

            DialPadOperationsVM.Instance.ParkCall(lc);
        }

        /// <summary>
        /// Returns the stored instance, which a full update replaces and an incremental update
        /// merges into.
        /// </summary>
        public Parkings Parkings => _parkings;

        public IList<IForwardingProfileVM> ProfileStatusItems
        {
            get => _profileStatuses;
            set
            {
                if (_profileStatuses != value)
                {
                    _profileStatuses = value;
                    OnPropertyChanged(nameof(ProfileStatusItems));
                }
            }
        }

        /// <summary>
        /// Each lookup searches _myProfiles by exact name and gives null when no profile has that
        /// name. The lookups read _myProfiles, which is filled by ProcessForwardingProfiles.
        /// </summary>
        public ForwardingProfile? AvailableFwProfile => _myProfiles.Items.Find((x) => x.Name == "Available")!;
        public ForwardingProfile? AwayFwProfile => _myProfiles.Items.Find((x) => x.Name == "Away")!;
        public ForwardingProfile? OOOFwProfile => _myProfiles.Items.Find((x) => x.Name == "Out of office")!;
        public ForwardingProfile? Custom1Profile => _myProfiles.Items.Find((x) => x.Name == "Custom 1")!;
        public ForwardingProfile? Custom2Profile => _myProfiles.Items.Find((x) => x.Name == "Custom 2")!;
        public ForwardingProfile? Exceptions => _myProfiles.Items.Find((x) => x.Name == ExceptionsProfileName)!;

        public VideoConferenceSettings? VideoConferenceSettings
        {
            get { return _videoConferenceSettings; }
            set { _videoConferenceSettings = value; OnPropertyChanged(nameof(VideoConferenceSettings)); }
        }

        /// <summary>
        /// Assigning a different object notifies; changes made to fields of the same object by
        /// ProcessSystemParameters notify there instead.
        /// </summary>
        public ResponseSystemParameters? SystemParameters
        {
            get => _systemParameters;
            set
            {
                if (_systemParameters != value)
                {
                    _systemParameters = value;
                    OnPropertyChanged(nameof(SystemParameters));
                }
            }
        }

        public Devices.IActiveDevices? ActiveDevices => _activeDevices;

        public string? MainWindowTitle
        {
            get => _mainWindowTitle;
            set
            {
                if (_mainWindowTitle != value)
                {
                    _mainWindowTitle = value;
                    OnPropertyChanged(nameof(MainWindowTitle));
                }
            }
        }

        public string? PresenceWindowTitle
        {
            get => _presenceWindowTitle;
            set
            {
                if (_presenceWindowTitle != value)
                {
                    _presenceWindowTitle = value;
                    OnPropertyChanged(nameof(PresenceWindowTitle));
                }
            }
        }

        public ViewModel.Wallboard.IWallboardVM? Wallboard => _wallboard;

        /// <summary>
        /// Gets the call notifications.
        /// </summary>
        /// <value>
        /// The call notifications.
        /// </value>
        public ICallNotificationsVM CallNotifications => _callNotifications;

        /// <summary>
        /// Gets the web RTC inbound rule list.
        /// </summary>
        public WebRtc.WebRtcInboundRuleList WebRtcInboundRuleList => _webRtcInboundRuleList;

        public Queue.IQueuesVM Queues => _queues;

        public IExtensionsVM Extensions => _extensions;

        public IChatMessagesVM ChatMessages => _chatMessages;

        /// <summary>
        /// Set only by Initialize from the license bits and mirrored into the queues view model
        /// there.
        /// </summary>
        public bool IsProfessionalLicense
        {
            get => _isProfessionalLicense;
            private set
            {
                if (_isProfessionalLicense != value)
                {
                    _isProfessionalLicense = value;
                    OnPropertyChanged(nameof(IsProfessionalLicense));
                }
            }
        }
        /// <summary>
        /// Set to true by Initialize; the setter notifies only on an actual change.
        /// </summary>
        public bool IsConnected
        {
            get => _isConnected;
            private set
            {
                if (_isConnected != value)
                {
                    _isConnected = value; OnPropertyChanged(nameof(IsConnected));
                }
            }
        }

        public IConferenceListVM Conferences => _conferences;

        public Chat.IChatBlock ChatBlock => _chatBlock;
    }
}
