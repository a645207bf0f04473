/*
 * Represents one group member's presence. It is built from a GroupMember record and refreshed by
 * Update from later records, in which a null field means "unchanged". Raw values sit behind
 * private setters that raise PropertyChanged only on a real change and also refresh the values
 * derived from them: names feed FullName and FullNameRev; registration, busy, DND and profile name
 * feed StatusImage; chat status feeds ChatStatusImage and ChatStatusText. Changes to profile,
 * status, extended status, away settings and registration also notify CombinedStatus, which is
 * computed on each read. Images and texts are looked up by key in the application's resources.
 */
using System;
using System.Windows;
using System.Windows.Media;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using MyPhone.Notifications;

namespace _soldeLin.Model
{
    public class UserPresenceInfo :BaseNotifyPropertyChanged
    {
        private int _id;
        private int _groupId;
        private string _groupName;
        private string _status;
        private string _extendedStatus;
        private string _extensionNumber;
        private string _bridge;
        private string _mobileNumber;
        private string _currentProfileInternalName;
        private bool _isBusy;
        private bool _isRegistered;
        private ImageSource _statusImage;
        private ImageSource _chatStatusImage;
        private bool _isDND;
        /// <summary>
        /// Null means no forward type. The CombinedStatus getters add a forward suffix only when
        /// this has a value.
        /// </summary>
        private ForwardDestinationType? _awayType;
        private string _awayNumber;
        /// <summary>
        /// Built once in the constructor from the first extension number and the bridge. Later
        /// changes to ExtensionNumber through Update do not change it.
        /// </summary>
        private readonly string _key;

        private GroupBridgeKey _groupKey;
        /// <summary>
        /// GroupName's setter replaces this key whenever the name changes. The constructor later
        /// also writes the field directly, without a notification.
        /// </summary>
        public GroupBridgeKey GroupKey
        {
            get
            {
                return _groupKey;
            }
            set
            {
                if (value != _groupKey)
                {
                    _groupKey = value;
                    OnPropertyChanged("GroupKey");
                }
            }
        }

        /// <summary>
        /// The name fields start empty rather than null, so a null name from the constructor counts
        /// as a change and triggers CalculateProperties.
        /// </summary>
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private string _fullFirstLast = string.Empty;
        private string _fullLastFirst = string.Empty;
        /// <summary>
        /// Starts at "b". Update changes it to "a" when the member's extension equals the active
        /// profile's User, and "a" orders before "b" in a string sort.
        /// </summary>
        private string _groupNameOrder = "b";
        /// <summary>
        /// The constructor writes this field directly, which bypasses the ChatStatus setter and its
        /// image and text refresh.
        /// </summary>
        private ChatStatusType _chatStatus = ChatStatusType.Offline;
        private string _chatStatusText = string.Empty;

        /// <summary>
        /// The order of the assignments matters: BridgeNumber is set before GroupName so that
        /// GroupName's setter builds GroupKey with the bridge. The bool and ChatStatusType casts
        /// require IsBusy, IsRegistered, IsDnd and ChatStatus to hold values, because a cast of a
        /// null nullable value throws InvalidOperationException.
        /// </summary>
        public UserPresenceInfo(GroupMember grpMember, int groupId, string groupName, string bridge=null)
        {
            ID = (int)grpMember.Id;
            BridgeNumber = bridge;
            GroupId = groupId;
            GroupName = groupName;
            ExtensionNumber = grpMember.ExtensionNumber;
            FirstName = grpMember.FirstName;
            LastName = grpMember.LastName;
            // The profile name is set before IsBusy and IsRegistered, so its SetStatusImage call
            // still sees IsRegistered as false and picks the not-registered image. A later
            // IsRegistered change to true recomputes it.
            CurrentProfileInternalName = grpMember.CurrentProfileInternalName;
            Status = grpMember.CurrentProfile;
            ExtendedStatus = grpMember.CurrentStatus;
            MobileNumber = grpMember.MobileNumber;
            // StatusImage is only computed when one of these setters sees a change. A member with
            // all three flags false and no profile name therefore keeps a null StatusImage.
            IsBusy = (bool)grpMember.IsBusy;
            IsRegistered = (bool)grpMember.IsRegistered;
            IsDND = (bool)grpMember.IsDnd;
            AwayType = grpMember.AwayFwdType;
            AwayNumber = grpMember.AwayNumber;
            // The field bypasses the setter, so the image and the text are set explicitly in the
            // next two calls.
            _chatStatus = (ChatStatusType)grpMember.ChatStatus;
            SetChatStatusImage();
            SetChatStatusText();
            _key = ChatMessagesHelper.BuildPartyFromNumber(ExtensionNumber, BridgeNumber);
            // This overwrites the GroupKey already built by GroupName's setter, with the same name
            // and bridge, and raises no PropertyChanged.
            _groupKey = new GroupBridgeKey(groupName, bridge);
            // Slot starts at -1. This class never reads it.
            Slot = -1;
        }


        /// <summary>
        /// Each non-null field replaces the current value. ID, GroupId, GroupName and BridgeNumber
        /// are never touched here. GroupNameOrder can become "a" here but is never set back to "b".
        /// </summary>
        public void Update(GroupMember grpMember)
        {
            if (grpMember.FirstName != null) { FirstName = grpMember.FirstName; }
            if (grpMember.LastName != null) { LastName = grpMember.LastName; }
            if (grpMember.CurrentProfile != null) { Status = grpMember.CurrentProfile; }
            if (grpMember.CurrentStatus != null) { ExtendedStatus = grpMember.CurrentStatus; }
            if (grpMember.ExtensionNumber != null) { ExtensionNumber = grpMember.ExtensionNumber; }
            if (grpMember.MobileNumber != null) { MobileNumber = grpMember.MobileNumber; }
            if (grpMember.CurrentProfileInternalName != null) { CurrentProfileInternalName = grpMember.CurrentProfileInternalName; }
            if (grpMember.IsBusy != null) { IsBusy = (bool)grpMember.IsBusy; }
            if (grpMember.IsRegistered != null) { IsRegistered = (bool)grpMember.IsRegistered; }
            if (grpMember.IsDnd != null) { IsDND = (bool)grpMember.IsDnd; }
            if (grpMember.AwayFwdType != null) { AwayType = grpMember.AwayFwdType; }
            if (grpMember.AwayNumber != null) { AwayNumber = grpMember.AwayNumber; }
            if (grpMember.ChatStatus != null) { ChatStatus = (ChatStatusType) grpMember.ChatStatus; }
            var activeAccount = Biz.Instance.GetActiveProfile();
            // Compared by string equality with the active profile's User. With no active profile
            // the order is left unchanged.
            if (activeAccount != null && ExtensionNumber == activeAccount.User)
                GroupNameOrder = "a";
        }
        
        /// <summary>
        /// Matches the profile name without regard to case. Unknown names, or a resource key that
        /// is missing, give null. Callers must pass a non-null name.
        /// </summary>
        private ImageSource GetInternalProfileImage(string profileName)
        {
            switch (profileName.ToLower())
            {
                case "available":
                    return Application.Current.TryFindResource("imgProfStatusAvailable") as ImageSource;
                case "away":
                    return Application.Current.TryFindResource("imgProfStatusAway") as ImageSource;
                case "out of office":
                    return Application.Current.TryFindResource("imgProfStatusOOO") as ImageSource;
                case "custom 1":
                    return Application.Current.TryFindResource("imgProfStatusCustom1") as ImageSource;
                case "custom 2":
                    return Application.Current.TryFindResource("imgProfStatusCustom2") as ImageSource;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Precedence is: not registered, then busy, then DND, then the profile's image. For
        /// example, a member that is registered, not busy and on DND gets the DND image whatever
        /// the profile. A registered member with no busy, no DND and an empty profile name keeps
        /// its previous image.
        /// </summary>
        private void SetStatusImage()
        {
            if (IsRegistered)
            {
                if (IsBusy)
                    StatusImage = Application.Current.TryFindResource("imgBusyStatus") as ImageSource;
                else if (IsDND)
                    StatusImage = Application.Current.TryFindResource("imgDNDOnSmall") as ImageSource;
                else if (!string.IsNullOrEmpty(CurrentProfileInternalName))
                    StatusImage = GetInternalProfileImage(CurrentProfileInternalName);
            }
            else
                StatusImage = Application.Current.TryFindResource("imgStatusNotRegistered") as ImageSource;
        }

        /// <summary>
        /// Online and DoNotDisturb have their own images. Every other value, Offline included, gets
        /// the offline image.
        /// </summary>
        private void SetChatStatusImage()
        {
            switch (ChatStatus)
            {
                case ChatStatusType.Online:
                    ChatStatusImage = Application.Current.TryFindResource("imgChatOnline") as ImageSource;
                    break;
                case ChatStatusType.DoNotDisturb:
                    ChatStatusImage = Application.Current.TryFindResource("imgChatBusy") as ImageSource;
                    break;
                default:
                    ChatStatusImage = Application.Current.TryFindResource("imgChatOffline") as ImageSource;
                    break;
            }
        }

        /// <summary>
        /// ToString is called on the lookup result, so each of these resource keys must exist.
        /// </summary>
        private void SetChatStatusText()
        {
            switch (ChatStatus)
            {
                case ChatStatusType.Online:
                    ChatStatusText = Application.Current.TryFindResource("ChatStatusOnline").ToString();
                    break;
                case ChatStatusType.DoNotDisturb:
                    ChatStatusText = Application.Current.TryFindResource("Busy").ToString();
                    break;
                default:
                    ChatStatusText = Application.Current.TryFindResource("ChatStatusOffline").ToString();
                    break;
            }
        }

        public string UniqueExtensionPath { get { return _key; } }
        public string ChatStatusText
        {
            get
            {
                return _chatStatusText;
            }
            private set
            {
                if (_chatStatusText != value)
                {
                    _chatStatusText = value;
                    OnPropertyChanged("ChatStatusText");
                }
            }
        }
        public ChatStatusType ChatStatus
        {
            get
            {
                return _chatStatus;
            }
            private set
            {
                // After the change is raised, the image and the text are refreshed to match the
                // new status.
                if (_chatStatus != value)
                {
                    _chatStatus = value;
                    OnPropertyChanged("ChatStatus");
                    SetChatStatusImage();
                    SetChatStatusText();
                }
            }
        }

        public bool IsDND
        {
            get
            {
                return _isDND;
            }
            private set
            {
                if (_isDND != value)
                {
                    _isDND = value;
                    OnPropertyChanged("IsDND");
                    // DND only affects the status image; CombinedStatus is not notified.
                    SetStatusImage();
                }
            }
        }

        public int ID 
        {
            get
            {
                return _id;
            }
            private set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        public int GroupId 
        {
            get
            {
                return _groupId;
            }
            private set
            {
                if (_groupId != value)
                {
                    _groupId = value;
                    OnPropertyChanged("GroupId");
                }
            }
        }
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                if (_groupName != value)
                {
                    _groupName = value;
                    // The key is rebuilt from the new name and the current bridge. A later
                    // BridgeNumber change does not rebuild it.
                    GroupKey = new GroupBridgeKey(_groupName, _bridge);
                    OnPropertyChanged("GroupName");
                }
            }
        }
        public string CurrentProfileInternalName 
        {
            get
            {
                return _currentProfileInternalName;
            }
            private set
            {
                if (_currentProfileInternalName != value)
                {
                    _currentProfileInternalName = value;
                    OnPropertyChanged("CurrentProfileInternalName");
                    // CombinedStatus depends on the profile name, so its change is raised as well.
                    OnPropertyChanged("CombinedStatus");
                    SetStatusImage();
                }
            }
        }

        public string FirstName 
        {
            get
            {
                return _firstName;
            }
            private set
            {
                if (_firstName != value)
                {
                    _firstName = value;
                    OnPropertyChanged("FirstName");
                    CalculateProperties();
                }
            }
        }

        public string LastName
        {
            get
            {
                return _lastName;
            }
            private set
            {
                if (_lastName != value)
                {
                    _lastName = value;
                    OnPropertyChanged("LastName");
                    CalculateProperties();
                }
            }
        }

        /// <summary>
        /// For example, "Ann" and "Lee" give FullName "Ann Lee" and FullNameRev "Lee Ann". If only
        /// "Lee" is set, both become "Lee". An empty first name with a null last name gives null
        /// for both. The constructor sets FirstName before LastName, so this runs twice on
        /// construction.
        /// </summary>
        private void CalculateProperties()
        {
            if (string.IsNullOrEmpty(FirstName))
            {
                FullName = LastName;
                FullNameRev = LastName;
            }
            else if (string.IsNullOrEmpty(LastName))
            {
                FullName = FirstName;
                FullNameRev = FirstName;
            }
            else
            {
                FullName = FirstName + " " + LastName;
                FullNameRev = LastName + " " + FirstName;
            }
        }

        public string FullName 
        {
            get
            {
                return _fullFirstLast;
            }
            private set
            {
                if (_fullFirstLast != value)
                {
                    _fullFirstLast = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        public string FullNameRev
        {
            get
            {
                return _fullLastFirst;
            }
            private set
            {
                if (_fullLastFirst != value)
                {
                    _fullLastFirst = value;
                    OnPropertyChanged("FullNameRev");
                }
            }
        }

        public string Status 
        {
            get
            {
                return _status;
            }
            private set
            {
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged("Status");
                    OnPropertyChanged("CombinedStatus");
                }
            }
        }

        /// <summary>
        /// Matches the profile name without regard to case. "out of office" reads the "DND"
        /// resource. Both custom profiles show the raw Status text. Any other name, or null, gives
        /// an empty string.
        /// </summary>
        private string GetStatusString()
        {
            if (CurrentProfileInternalName != null)
            {
                switch (CurrentProfileInternalName.ToLower())
                {
                    case "available":
                        return Application.Current.TryFindResource("Available").ToString();
                    case "away":
                        return Application.Current.TryFindResource("Away").ToString();
                    case "out of office":
                        return Application.Current.TryFindResource("DND").ToString();
                    case "custom 1":
                    case "custom 2":
                        return _status;
                }
            }

            return string.Empty;
        }

        public string CombinedStatus 
        {
            get
            {
                // The not-registered text replaces the profile text only when the member is
                // unregistered and the profile name is exactly "Available", with case significant.
                string status = !_isRegistered && !string.IsNullOrEmpty(_currentProfileInternalName) && _currentProfileInternalName.Equals("Available") ? Application.Current.TryFindResource("NotRegistered").ToString() : GetStatusString();
                
                // The extended status is appended in parentheses with no space, e.g.
                // "Away(Lunch)".
                if (!string.IsNullOrEmpty(_extendedStatus))
                {
                    status += "(" + _extendedStatus + ")";
                }

                if (!string.IsNullOrEmpty(_currentProfileInternalName))
                {
                    // These comparisons are case-sensitive, unlike GetStatusString. With profile
                    // "Away", a forward type set and extended status "Lunch", the result is "<Away
                    // text>(Lunch)-><forward text>".
                    if (_currentProfileInternalName.Equals("Away") || _currentProfileInternalName.Equals("Out of office") || _currentProfileInternalName.Equals("Custom 2"))
                        if (_awayType != null)
                            status += "->" + FwdTypeConverter();
                }

                return status;
            }
        }

        /// <summary>
        /// Holds only the forward part, with a space after the arrow, under the same profile and
        /// forward conditions as CombinedStatus. Otherwise it is empty.
        /// </summary>
        public string CombinedStatusForSearch
        {
            get
            {
                if (!string.IsNullOrEmpty(_currentProfileInternalName))
                {
                    if (_currentProfileInternalName.Equals("Away") || _currentProfileInternalName.Equals("Out of office") || _currentProfileInternalName.Equals("Custom 2"))
                        if (_awayType != null)
                            return "-> " + FwdTypeConverter();
                }

                return string.Empty;
            }
        }

        private string FwdTypeConverter()
        {
            // Hands the forward type and number, bridge, extension and mobile number to the
            // converter that builds the forward text.
            return Converters.ForwardRuleConverter.Convert(_awayType, _awayNumber, BridgeNumber, ExtensionNumber, MobileNumber);
        }

        public ForwardDestinationType? AwayType
        {
            get
            {
                return _awayType;
            }
            private set
            {
                if (_awayType != value)
                {
                    _awayType = value;
                    OnPropertyChanged("AwayType");
                    OnPropertyChanged("CombinedStatus");
                }
            }
        }

        public string AwayNumber
        {
            get
            {
                return _awayNumber;
            }
            private set
            {
                if (_awayNumber != value)
                {
                    _awayNumber = value;
                    OnPropertyChanged("AwayNumber");
                    OnPropertyChanged("CombinedStatus");
                }
            }
        }

        public string ExtendedStatus 
        {
            get
            {
                return _extendedStatus;
            }
            private set
            {
                if (_extendedStatus != value)
                {
                    _extendedStatus = value;
                    OnPropertyChanged("ExtendedStatus");
                    OnPropertyChanged("CombinedStatus");
                }
            }
        }

        public string ExtensionNumber 
        {
            get
            {
                return _extensionNumber;
            }
            private set
            {
                if (_extensionNumber != value)
                {
                    _extensionNumber = value;
                    OnPropertyChanged("ExtensionNumber");
                }
            }
        }

        public string BridgeNumber 
        {
            get
            {
                return _bridge;
            }
            private set
            {
                if (_bridge != value)
                {
                    _bridge = value;
                    OnPropertyChanged("Bridge");
                }
            }
        }

        public string MobileNumber 
        {
            get
            {
                return _mobileNumber;
            }
            private set
            {
                if (_mobileNumber != value)
                {
                    _mobileNumber = value;
                    OnPropertyChanged("MobileNumber");
                }
            }
        }

        /// <summary>
        /// The setter is public, so code outside Update can also change the order key.
        /// </summary>
        public string GroupNameOrder
        {
            get
            {
                return _groupNameOrder;
            }
            set
            {
                if (_groupNameOrder != value)
                {
                    _groupNameOrder = value;
                    OnPropertyChanged("GroupNameOrder");
                }
            }
        }

        public bool IsBusy 
        {
            get
            {
                return _isBusy;
            }
            private set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    OnPropertyChanged("IsBusy");
                    SetStatusImage();
                }
            }
        }

        public bool IsRegistered 
        {
            get
            {
                return _isRegistered;
            }
            private set
            {
                if (_isRegistered != value)
                {
                    _isRegistered = value;
                    OnPropertyChanged("IsRegistered");
                    // Registration feeds the not-registered branch of CombinedStatus as well as
                    // the status image.
                    OnPropertyChanged("CombinedStatus");
                    SetStatusImage();
                }
            }
        }

        public ImageSource StatusImage
        {
            get
            {
                return _statusImage;
            }
            private set
            {
                if (_statusImage != value)
                {
                    _statusImage = value;
                    OnPropertyChanged("StatusImage");
                }
            }
        }

        public ImageSource ChatStatusImage
        {
            get
            {
                return _chatStatusImage;
            }
            private set
            {
                if (_chatStatusImage != value)
                {
                    _chatStatusImage = value;
                    OnPropertyChanged("ChatStatusImage");
                }
            }
        }

        /// <summary>
        /// Computed on each read, with no change notification. Offline is matched explicitly, and
        /// any other value gives an empty string, whereas the image and text fall back to offline.
        /// </summary>
        public string ChatStatusToolTip 
        {
            get
            {
                switch (ChatStatus)
                {
                    case ChatStatusType.Online:
                        return Application.Current.TryFindResource("ChatStatusOnline").ToString();
                    case ChatStatusType.DoNotDisturb:
                        return Application.Current.TryFindResource("ChatStatusBusy").ToString();
                    case ChatStatusType.Offline:
                        return Application.Current.TryFindResource("ChatStatusOffline").ToString();
                    default:
                        return string.Empty;
                }
            }
        }

        public int Slot { get; set; }

        /// <summary>
        /// Returns whether this member's <see cref="ExtensionNumber"/> is another SIP participant.
        /// </summary>
        public bool IsSipParticipant
        {
            get
            {
                // True when the extension number starts with the literal "__SIP__".
                // ExtensionNumber must not be null.
                return ExtensionNumber.StartsWith("__SIP__");
            }
        }

    }
}
