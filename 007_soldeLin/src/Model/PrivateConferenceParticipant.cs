/*
 * Holds one private conference participant for display, deriving its status icon, status text,
 * mute icon, mute icon visibility and status color from a single ConferenceParticipantStatus
 * value. Setting Status stores the value, raises its notification and then runs five Set helpers.
 * Each helper writes a display property through that property's own setter, so bound views are
 * notified as well. The constructor assigns Status last, so the derived properties are filled in
 * as soon as the object exists. Icons and text come from application resources by key, and the two
 * status brushes are shared by all instances.
 */
using MyPhone.Notifications;
using System.Windows;
using System.Windows.Media;

namespace _soldeLin.Model
{
    /// <summary>
    /// Represents a participant in a private conference
    /// </summary>
    public class PrivateConferenceParticipant : Helpers.Concurrent.ViewModelBase
    {
        /// <summary>
        /// Every field except _isVisible is written through a setter that raises PropertyChanged on
        /// each assignment, even when the value has not changed.
        /// </summary>
        private int _id;
        /// <summary>
        /// The constructor never sets this, so a new participant reports false until IsVisible is
        /// assigned.
        /// </summary>
        private bool _isVisible;
        private string _displayName;
        private string _number;
        /// <summary>
        /// All derived display state comes from this value. Change it only through Status so the
        /// icon, text, mute and color properties stay in step.
        /// </summary>
        private ConferenceParticipantStatus _confParticipantStatus;
        private ImageSource _statusIcon;
        private string _statusString;
        private ImageSource _muteStatus;
        private Visibility _muteStatusVisibility;
        /// <summary>
        /// Holds one of the two shared brushes below, or null until a status with a mapped color is
        /// set.
        /// </summary>
        private SolidColorBrush _statusColor;
        /// <summary>
        /// These brushes are static, so every participant shares the same instances; changing one
        /// would recolor all participants using it.
        /// </summary>
        private static readonly SolidColorBrush _normalColor = new SolidColorBrush( Color.FromRgb( 37, 160, 218 ) );
        private static readonly SolidColorBrush _redColor = new SolidColorBrush( Colors.Red );

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="id"></param>
        /// <param name="displayName"></param>
        /// <param name="number"></param>
        /// <param name="status"></param>
        public PrivateConferenceParticipant( int id, string displayName, string number, ConferenceParticipantStatus status )
        {
            // Assigned through the public setters, so each of these raises PropertyChanged.
            ID = id;
            DisplayName = displayName;
            Number = number;
            // Assigned last so its setter can fill every derived property. An unmatched status
            // leaves StatusIcon, StatusString and StatusColor null, sets the mute icon to null and
            // makes its visibility Collapsed.
            Status = status;
        }

        /// <summary>
        /// Status color of the participant
        /// </summary>
        public SolidColorBrush StatusColor
        {
            get
            {
                return _statusColor;
            }
            set
            {
                // Callers may set a color directly, but the next Status assignment with a mapped
                // status replaces it.
                _statusColor = value;
                OnPropertyChanged( "StatusColor" );
            }
        }

        /// <summary>
        /// Visibility of the mute status icon
        /// </summary>
        public Visibility MuteStatusVisibility
        {
            get
            {
                return _muteStatusVisibility;
            }
            set
            {
                _muteStatusVisibility = value;
                OnPropertyChanged( "MuteStatusVisibility" );
            }
        }

        /// <summary>
        /// ID of the participant
        /// </summary>
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                OnPropertyChanged( "ID" );
            }
        }

        /// <summary>
        /// Display name of the participant
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
                OnPropertyChanged( "DisplayName" );
            }
        }

        /// <summary>
        /// Number of the participant
        /// </summary>
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
                OnPropertyChanged( "Number" );
            }
        }

        /// <summary>
        /// Status icon of the participant
        /// </summary>
        public ImageSource StatusIcon
        {
            get
            {
                return _statusIcon;
            }
            set
            {
                // A directly set icon lasts only until the next Status assignment whose status
                // appears in SetStatusIcon.
                _statusIcon = value;
                OnPropertyChanged( "StatusIcon" );
            }
        }

        /// <summary>
        /// Mute status icon of the participant
        /// </summary>
        public ImageSource MuteStatusIcon
        {
            get
            {
                return _muteStatus;
            }
            set
            {
                _muteStatus = value;
                OnPropertyChanged( "MuteStatusIcon" );
            }
        }

        /// <summary>
        /// Sets the StatusIcon property depending on the Status
        /// </summary>
        private void SetStatusIcon()
        {
            // CONNECTED, HELDBYCONFERENCE, HELDBYPARTICIPANT, JOINING and MUTED share
            // imgConferenceContactDrop, while DISCONNECTED and FAILEDTOREACH share
            // imgConferenceContactGreen. An unmatched status leaves the previous icon in place.
            switch ( Status )
            {
                case ConferenceParticipantStatus.CONNECTED:
                    StatusIcon = Application.Current.TryFindResource( "imgConferenceContactDrop" ) as ImageSource;
                    break;
                case ConferenceParticipantStatus.DISCONNECTED:
                    StatusIcon = Application.Current.TryFindResource( "imgConferenceContactGreen" ) as ImageSource;
                    break;
                case ConferenceParticipantStatus.FAILEDTOREACH:
                    StatusIcon = Application.Current.TryFindResource( "imgConferenceContactGreen" ) as ImageSource;
                    break;
                case ConferenceParticipantStatus.HELDBYCONFERENCE:
                    StatusIcon = Application.Current.TryFindResource( "imgConferenceContactDrop" ) as ImageSource;
                    break;
                case ConferenceParticipantStatus.HELDBYPARTICIPANT:
                    StatusIcon = Application.Current.TryFindResource( "imgConferenceContactDrop" ) as ImageSource;
                    break;
                case ConferenceParticipantStatus.JOINING:
                    StatusIcon = Application.Current.TryFindResource( "imgConferenceContactDrop" ) as ImageSource;
                    break;
                case ConferenceParticipantStatus.MUTED:
                    StatusIcon = Application.Current.TryFindResource( "imgConferenceContactDrop" ) as ImageSource;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the StatusString property depending on the Status
        /// </summary>
        private void SetStatus()
        {
            // The resource found for each key is turned into display text with ToString, so a
            // string resource supplies its own text. An unmatched status keeps the previous
            // StatusString.
            switch ( Status )
            {
                case ConferenceParticipantStatus.CONNECTED:
                    StatusString = Application.Current.TryFindResource( "Connected" ).ToString();
                    break;
                case ConferenceParticipantStatus.DISCONNECTED:
                    StatusString = Application.Current.TryFindResource( "DisConnected" ).ToString();
                    break;
                case ConferenceParticipantStatus.FAILEDTOREACH:
                    StatusString = Application.Current.TryFindResource( "FailedToReach" ).ToString();
                    break;
                case ConferenceParticipantStatus.HELDBYCONFERENCE:
                    StatusString = Application.Current.TryFindResource( "HeldByConference" ).ToString();
                    break;
                case ConferenceParticipantStatus.HELDBYPARTICIPANT:
                    StatusString = Application.Current.TryFindResource( "HeldByParticipant" ).ToString();
                    break;
                case ConferenceParticipantStatus.JOINING:
                    StatusString = Application.Current.TryFindResource( "Joining" ).ToString();
                    break;
                case ConferenceParticipantStatus.MUTED:
                    StatusString = Application.Current.TryFindResource( "Muted" ).ToString();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the MuteStatusIcon property depending on the Status
        /// </summary>
        private void SetMuteStatus()
        {
            // Only CONNECTED and MUTED get a mute icon, imgMuteOn and imgMuteOff respectively.
            // Every other status clears it to null, unlike the icon, text and color helpers, which
            // keep the old value.
            switch ( Status )
            {
                case ConferenceParticipantStatus.CONNECTED:
                    MuteStatusIcon = Application.Current.TryFindResource( "imgMuteOn" ) as ImageSource;
                    break;
                case ConferenceParticipantStatus.MUTED:
                    MuteStatusIcon = Application.Current.TryFindResource( "imgMuteOff" ) as ImageSource;
                    break;
                default:
                    MuteStatusIcon = null;
                    break;
            }
        }

        /// <summary>
        /// Sets the MuteStatusVisibility property depending on the Status
        /// </summary>
        private void SetMuteStatusVisibility()
        {
            // Visible for the same two statuses that SetMuteStatus gives an image, and Collapsed
            // for all others, so those rows reserve no layout space for the mute icon.
            switch ( Status )
            {
                case ConferenceParticipantStatus.CONNECTED:
                    MuteStatusVisibility = Visibility.Visible;
                    break;
                case ConferenceParticipantStatus.MUTED:
                    MuteStatusVisibility = Visibility.Visible;
                    break;
                default:
                    MuteStatusVisibility = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Sets the StatusColor property depending on the Status
        /// </summary>
        private void SetStatusColor()
        {
            // DISCONNECTED and FAILEDTOREACH get the shared red brush, and the other five listed
            // statuses get the shared normal brush. An unmatched status keeps the previous color,
            // which is null on a new participant.
            switch ( Status )
            {
                case ConferenceParticipantStatus.CONNECTED:
                    StatusColor = _normalColor;
                    break;
                case ConferenceParticipantStatus.DISCONNECTED:
                    StatusColor = _redColor;
                    break;
                case ConferenceParticipantStatus.FAILEDTOREACH:
                    StatusColor = _redColor;
                    break;
                case ConferenceParticipantStatus.HELDBYCONFERENCE:
                    StatusColor = _normalColor;
                    break;
                case ConferenceParticipantStatus.HELDBYPARTICIPANT:
                    StatusColor = _normalColor;
                    break;
                case ConferenceParticipantStatus.JOINING:
                    StatusColor = _normalColor;
                    break;
                case ConferenceParticipantStatus.MUTED:
                    StatusColor = _normalColor;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Indicates is the participants is visible in the UI
        /// </summary>
        public bool IsVisible
        {
            // Unlike the other properties, this raises PropertyChanged only on a real change, so
            // setting false on a new participant raises nothing.
            get { return _isVisible; }
            set
            {
                if ( _isVisible != value )
                {
                    _isVisible = value;
                    OnPropertyChanged( "IsVisible" );
                }
            }
        }

        /// <summary>
        /// Status string
        /// </summary>
        public string StatusString
        {
            get
            {
                return _statusString;
            }
            set
            {
                // A direct assignment is overwritten by SetStatus on the next Status change that
                // has a mapped text.
                _statusString = value;
                OnPropertyChanged( "StatusString" );
            }
        }

        /// <summary>
        /// Status of the participant
        /// </summary>
        public ConferenceParticipantStatus Status
        {
            get
            {
                return _confParticipantStatus;
            }
            set
            {
                // There is no equality check, so assigning the same status again still raises
                // Status and reruns all five helpers, and each of them raises its own
                // notification.
                _confParticipantStatus = value;
                OnPropertyChanged( "Status" );
                // The helpers only read Status, so their order among themselves does not matter,
                // but they must run after the field above has been stored.
                SetStatusIcon();
                SetStatus();
                SetMuteStatus();
                SetMuteStatusVisibility();
                SetStatusColor();
            }
        }


    }
}
