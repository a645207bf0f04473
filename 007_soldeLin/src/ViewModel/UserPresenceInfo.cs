/*
 * Presence view model for one extension in a contact group: names, numbers, registration, busy,
 * DND, ringing, chat status and forwarding profile, each with change notification. The constructor
 * fills it from a GroupMember through Update, and later notifications call Update again. Only
 * fields present in the member are applied, so a partial message keeps the rest. Two forwarding
 * profiles are kept, the normal one and an override, and StatusTemporarilyChanged picks the one
 * that Profile and the status image use. Derived values are recomputed by the setters of what they
 * depend on. The key returned by ToString is fixed at construction.
 */
using MyPhone.Notifications;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using _soldeLin.Helpers;
using System.Collections.Generic;
using System.Linq;
using _soldeLin.Interfaces;

namespace _soldeLin.ViewModel
{
    public class UserPresenceInfo : Interfaces.BaseNotifyPropertyChanged, IUserPresenceInfo, INotifyPropertyChanged,
        IGroupItem
    {
        /// <summary>
        /// Both profiles live as long as the object and are filled by Update whether or not they
        /// are shown; _profile points at one of them.
        /// </summary>
        private readonly PresenseForwardingProfile _currentProfile;
        private readonly PresenseForwardingProfile _overrideProfile;
        private PresenseForwardingProfile _profile;
        private _soldeLin.Helpers.PresenceColumnOrder _sortMode;
        /// <summary>
        /// Group, GroupKey, GroupName and IsEnabled read through to the owning group instead of
        /// keeping copies.
        /// </summary>
        public IContactGroup Group { get { return _group; } }
        public GroupBridgeKey GroupKey { get { return _group.GroupKey; } }

        #region Fields
        private LocalConnections _localCons;

        private int _id;
        private int _groupId;
        private bool _statusTemporarilyChanged;

        private string _extensionNumber;

        private string _bridge;
        private string _mobileNumber;

        private bool _isBusy;
        private bool _isRinging;
        private bool _isRegistered;

        private ImageSource _statusImage;
        private string _chatStatusText = string.Empty;
        private ImageSource _chatStatusImage;


        private bool _isDND;
        #endregion

        public UserPresenceInfo(_soldeLin.Helpers.PresenceColumnOrder sortMode, IContactGroup group, GroupMember grpMember,
            int groupId, string bridge = null)
        {
            this._sortMode = sortMode;
            _group = group;
            // The group and both profiles must exist before Update runs, since Update writes into
            // the profiles and reads _group.Bridge.
            _currentProfile = new PresenseForwardingProfile(this);
            _overrideProfile = new PresenseForwardingProfile(this);
            _profile = _currentProfile;
            // ID, BridgeNumber and GroupId are set only here; Update never changes them.
            this.ID = (int)grpMember.Id;
            this.BridgeNumber = bridge;
            this.GroupId = groupId;

            Update(grpMember);

            // Built after Update so it uses the member's extension number; it is not rebuilt if
            // ExtensionNumber changes later.
            _key = ChatMessagesVM.BuildPartyFromNumber(ExtensionNumber, BridgeNumber);

            Slot = -1;
            // _chatStatus starts as Offline and its setter acts only on a change. Without these
            // calls, a member who is offline or sends no chat status would keep an unset image and
            // text.
            SetChatStatusImage();
            SetChatStatusText();
            InvalidateStatusImage();
        }

        public bool IsEnabled { get { return _group.IsEnabled; } }
        
        /// <summary>
        /// IsEnabled has no field of its own, so this lets a caller announce that the group's
        /// IsEnabled changed.
        /// </summary>
        public void RaiseIdentityChanged()
        {
            OnPropertyChanged("IsEnabled");
        }

        public void Update(GroupMember grpMember)
        {
            // Connections are merged into the kept list rather than replacing it.
            if (grpMember.Connections != null)
                MyPhoneClientChannelNet.PublicAPI.JoinTool.Merge(ref _localCons, grpMember.Connections);
            if (grpMember.IsRinging != null)
                IsRinging = (bool)grpMember.IsRinging;

            // This runs before the override fields below are copied, so the setter may pick an
            // override profile not yet filled; the InvalidateStatusImage at the end of Update
            // recomputes the image afterwards.
            if (grpMember.StatusTemporarilyChanged != null)
                StatusTemporarilyChanged = (bool)grpMember.StatusTemporarilyChanged;

            if (grpMember.OverrideCurrentProfile != null)
                this._overrideProfile.Name = grpMember.OverrideCurrentProfile;

            if (grpMember.OverrideCurrentProfileInternalName != null)
                this._overrideProfile.InternalName = grpMember.OverrideCurrentProfileInternalName;

            if (grpMember.OverrideAttachedData != null)
                this._overrideProfile.AttachedData = grpMember.OverrideAttachedData;

            if (grpMember.OverrideCurrentStatus != null)
                this._overrideProfile.Status = grpMember.OverrideCurrentStatus;

            if (grpMember.OverrideFwdType != null)
                this._overrideProfile.AwayType = grpMember.OverrideFwdType;

            if (grpMember.OverrideNumber != null)
                this._overrideProfile.AwayNumber = grpMember.OverrideNumber;

            if (grpMember.FirstName != null)
                FirstName = grpMember.FirstName;

            if (grpMember.LastName != null)
                LastName = grpMember.LastName;

            if (grpMember.CurrentProfile != null)
                this._currentProfile.Name = grpMember.CurrentProfile;

            if (grpMember.CurrentStatus != null)
                this._currentProfile.Status = grpMember.CurrentStatus;

            if (grpMember.ExtensionNumber != null)
                ExtensionNumber = grpMember.ExtensionNumber;

            if (grpMember.MobileNumber != null)
                MobileNumber = grpMember.MobileNumber;

            if (grpMember.EmailAddress != null)
                EmailAddress = grpMember.EmailAddress;

            if (grpMember.CurrentProfileInternalName != null)
                this._currentProfile.InternalName = grpMember.CurrentProfileInternalName;

            if (grpMember.IsBusy != null)
                IsBusy = (bool)grpMember.IsBusy;

            if (grpMember.IsRegistered != null)
                IsRegistered = (bool)grpMember.IsRegistered;

            if (grpMember.IsDnd != null)
                IsDND = (bool)grpMember.IsDnd;

            if (grpMember.AwayFwdType != null)
                this._currentProfile.AwayType = grpMember.AwayFwdType;

            if (grpMember.AwayNumber != null)
                this._currentProfile.AwayNumber = grpMember.AwayNumber;

            if (grpMember.ChatStatus != null)
                ChatStatus = (ChatStatusType)grpMember.ChatStatus;

            // Marks the user's own extension on the bridge without a BridgeNumber with "a", as
            // CreateGroup does, but compares against the active account profile's user instead of
            // the stored number.
            AccountsData.ProfileInfoRow profile = Biz.Instance.GetActiveProfile();
            if (profile != null && ExtensionNumber == profile.User && _group.Bridge.BridgeNumber == null)
                GroupNameOrder = "a";

            // The profiles' fields raise nothing themselves: a changed profile reaches the shown
            // status (its name and image) here.
            OnPropertyChanged("Profile");
            InvalidateStatusImage();
        }
        
        private ImageSource GetInternalProfileImage(string profileName)
        {
            if (profileName == null)
                return null;

            // Matched on the lowercased internal name, so case does not matter; a null or any
            // other name gives no image.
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

        public void InvalidateStatusImage()
        {
            // Priority is not registered, then busy, then DND, then the profile's own image: a
            // registered user who is both busy and on DND shows the busy icon.
            if (IsRegistered)
            {
                if (IsBusy)
                    StatusImage = Application.Current.TryFindResource("imgBusyStatus") as ImageSource;
                else if (IsDND)
                    StatusImage = Application.Current.TryFindResource("imgDNDOnSmall") as ImageSource;
                else
                    StatusImage = GetInternalProfileImage(_profile.InternalName);
            }
            else
            {
                StatusImage = Application.Current.TryFindResource("imgStatusNotRegistered") as ImageSource;
            }
        }
        private void SetChatStatusImage()
        {
            // Any value other than Online and DoNotDisturb, Offline included, gets the offline
            // image.
            switch (this.ChatStatus)
            {
                case ChatStatusType.Online:
                    this.ChatStatusImage = Application.Current.TryFindResource("imgChatOnline") as ImageSource;
                    break;
                case ChatStatusType.DoNotDisturb:
                    this.ChatStatusImage = Application.Current.TryFindResource("imgChatBusy") as ImageSource;
                    break;
                default:
                    this.ChatStatusImage = Application.Current.TryFindResource("imgChatOffline") as ImageSource;
                    break;
            }
        }
        private void SetChatStatusText()
        {
            // Resources must exist since ToString is called directly; DoNotDisturb reads the
            // "Busy" key here, while the tooltip reads "ChatStatusBusy".
            switch (this.ChatStatus)
            {
                case ChatStatusType.Online:
                    this.ChatStatusText = Application.Current.TryFindResource("ChatStatusOnline").ToString();
                    break;
                case ChatStatusType.DoNotDisturb:
                    this.ChatStatusText = Application.Current.TryFindResource("Busy").ToString();
                    break;
                default:
                    this.ChatStatusText = Application.Current.TryFindResource("ChatStatusOffline").ToString();
                    break;
            }
        }

        #region Properties

        public string UniqueExtensionPath { get { return _key; } }

        public string DisplayExtensionPath
        {
            get
            {
                // With a bridge name, extension 101 on bridge B reads "101@B"; without one, the
                // bare extension.
                if (!string.IsNullOrEmpty(GroupKey.BridgeName))
                    return ExtensionNumber + "@" + GroupKey.BridgeName;
                return ExtensionNumber;
            }
        }
        public bool StatusTemporarilyChanged
        {
            get { return _statusTemporarilyChanged; }
            private set
            {
                if (_statusTemporarilyChanged != value)
                {
                    _statusTemporarilyChanged = value;
                    OnPropertyChanged("StatusTemporarilyChanged");
                    // True selects the override profile and false the current one; Profile and the
                    // status image then follow the chosen profile's InternalName.
                    _profile = _statusTemporarilyChanged ? this._overrideProfile : this._currentProfile;
                    OnPropertyChanged("Profile");
                    InvalidateStatusImage();
                }
            }
        }

        public string ChatStatusText
        {
            get { return _chatStatusText; }
            private set
            {
                if (this._chatStatusText != value)
                {
                    this._chatStatusText = value;
                    this.OnPropertyChanged("ChatStatusText");
                }
            }
        }

        public ChatStatusType ChatStatus
        {
            get { return _chatStatus; }
            private set
            {
                if (_chatStatus != value)
                {
                    _chatStatus = value;
                    // Chat image and text follow the status only through this setter, so they
                    // refresh only when the status actually changes.
                    OnPropertyChanged("ChatStatus");
                    SetChatStatusImage();
                    SetChatStatusText();
                }
            }
        }
        public bool IsDND
        {
            get { return _isDND; }
            private set
            {
                if (_isDND != value)
                {
                    _isDND = value;
                    OnPropertyChanged("IsDND");
                    InvalidateStatusImage();
                }
            }
        }
        public int ID
        {
            get { return _id; }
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
            get { return _groupId; }
            private set
            {
                if (_groupId != value)
                {
                    _groupId = value;
                    OnPropertyChanged("GroupId");
                }
            }
        }

        public String GroupName { get { return _group.GroupName; } }

        private string _firstName = string.Empty;
        public string FirstName
        {
            get { return _firstName; }
            private set
            {
                if (_firstName != value)
                {
                    _firstName = value;
                    OnPropertyChanged("FirstName");
                    // Derived names are recalculated after each single name change; when Update
                    // sets both names, the second call leaves the final values.
                    CalculateProperties();
                }
            }
        }

        private string _lastName = string.Empty;
        public string LastName
        {
            get { return _lastName; }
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


        string _fullFirstLast = string.Empty;
        private void CalculateProperties()
        {
            // First name A and last name B give FullName "A B" and FullNameRev "B A", and
            // DisplayName takes the reversed form only under LastNameFirstName. With one part
            // empty, all three take the other part; with both empty, they take LastName's value.
            if (string.IsNullOrEmpty(this.FirstName))
            {
                this.FullName = this.LastName;
                this.FullNameRev = this.LastName;
                this.DisplayName = this.LastName;
            }
            else if (string.IsNullOrEmpty(this.LastName))
            {
                this.FullName = this.FirstName;
                this.FullNameRev = this.FirstName;
                this.DisplayName = this.FirstName;
            }
            else
            {
                this.FullName = this.FirstName + " " + this.LastName;
                this.FullNameRev = this.LastName + " " + this.FirstName;
                this.DisplayName = _sortMode == Helpers.PresenceColumnOrder.LastNameFirstName ? this.FullNameRev : this.FullName;
            }
        }

        public string FullName
        {
            get { return _fullFirstLast; }
            private set
            {
                if (_fullFirstLast != value)
                {
                    _fullFirstLast = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        public string EmailAddress { get; private set; }

        string _fullLastFirst = string.Empty;
        public string FullNameRev
        {
            get { return _fullLastFirst; }
            private set
            {
                if (_fullLastFirst != value)
                {
                    _fullLastFirst = value;
                    OnPropertyChanged("FullNameRev");
                }
            }
        }

        public string ExtensionNumber
        {
            get { return _extensionNumber; }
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
            get { return _bridge; }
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
            get { return _mobileNumber; }
            private set
            {
                if (_mobileNumber != value)
                {
                    _mobileNumber = value;
                    OnPropertyChanged("MobileNumber");
                }
            }
        }

        private string _groupNameOrder = "b";
        public string GroupNameOrder
        {
            get { return _groupNameOrder; }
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
            get { return _isBusy; }
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    OnPropertyChanged("IsBusy");
                    InvalidateStatusImage();
                }
            }
        }



        public bool IsRegistered
        {
            get { return _isRegistered; }
            set
            {
                if (_isRegistered != value)
                {
                    _isRegistered = value;
                    OnPropertyChanged("IsRegistered");
                    // Registration also changes the status image, since an unregistered user gets
                    // the not-registered icon whatever the other flags say.
                    OnPropertyChanged("CombinedStatus");
                    InvalidateStatusImage();
                }
            }
        }

        public bool IsRinging
        {
            get { return _isRinging; }
            private set
            {
                if (_isRinging != value)
                {
                    _isRinging = value;
                    OnPropertyChanged("IsRinging");
                }
            }
        }


        public ImageSource StatusImage
        {
            get { return _statusImage; }
            private set
            {
                // Reference comparison, so finding the same resource object again raises nothing.
                if (_statusImage != value)
                {
                    _statusImage = value;
                    OnPropertyChanged("StatusImage");
                }
            }
        }

        public ImageSource ChatStatusImage
        {
            get { return _chatStatusImage; }
            private set
            {
                if (_chatStatusImage != value)
                {
                    _chatStatusImage = value;
                    OnPropertyChanged("ChatStatusImage");
                }
            }
        }

        public string ChatStatusToolTip
        {
            get
            {
                // Unlike ChatStatusText, an unlisted status gives an empty tooltip rather than the
                // offline text.
                switch (this.ChatStatus)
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

        public bool IsSipParticipant
        {
            // ExtensionNumber must be set; an extension starting with "__SIP__" marks a SIP
            // participant.
            get { return this.ExtensionNumber.StartsWith("__SIP__"); }
        }

        public IForwardingProfile Profile
        {
            get { return _profile; }
        }

        public IEnumerable<LocalConnection> LocalConnections
        {
            get 
            {
                // Empty rather than null when no connections were received, so callers can iterate
                // directly.
                if (_localCons == null || _localCons.Items == null)
                    return Enumerable.Empty<LocalConnection>();
                return _localCons.Items;
            }
        }

        private string _displayName = string.Empty;
        public string DisplayName
        {
            get { return _displayName; }
            private set
            {
                if (_displayName != value)
                {
                    _displayName = value;
                    OnPropertyChanged("DisplayName");
                    // Identity returns this object itself; raising it lets bindings on Identity
                    // re-read when the display name changes.
                    OnPropertyChanged("Identity");
                }
            }
        }

        public Helpers.PresenceColumnOrder SortMode
        {
            get { return _sortMode; }
            set
            {
                // A new sort mode can change only DisplayName, through CalculateProperties, and no
                // SortMode change is raised.
                if (_sortMode != value)
                {
                    _sortMode = value;
                    CalculateProperties();
                }
            }
        }
        #endregion

        public IUserPresenceInfo Identity { get { return this; } }

        private readonly string _key;
        private readonly IContactGroup _group;
        private ChatStatusType _chatStatus = ChatStatusType.Offline;

        /// <summary>
        /// Returns the key built at construction, not the display name.
        /// </summary>
        public override string ToString()
        {
            return UniqueExtensionPath;
        }
    }

}
