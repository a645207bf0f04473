using System.Collections.ObjectModel;
using System.Linq;
using _soldeLin.Interfaces;
using _soldeLin.Model;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The participants chosen for a conference started from the dial pad: numbers typed in
    /// (ExplicitConferenceParticipants) and phone-book entries ticked in the list
    /// (PhoneBookConferenceParticipants, replaced as a whole when the phone book is loaded).
    /// PrivateConferenceParticipants are the members of the user's private conference as the
    /// server reports them.
    /// </summary>
    public class ConferenceParticipantVM : BaseNotifyPropertyChanged
    {
        private static readonly ConferenceParticipantVM _instance = new ConferenceParticipantVM();
        private static readonly ObservableCollection<PrivateConferenceParticipant> NoParticipants =
            new ObservableCollection<PrivateConferenceParticipant>();

        private ObservableCollection<ConferenceParticipantInfo> _phoneBookConferenceParticipants =
            new ObservableCollection<ConferenceParticipantInfo>();

        private ConferenceParticipantVM()
        {
            ExplicitConferenceParticipants = new ObservableCollection<ConferenceParticipantInfo>();
        }

        public static ConferenceParticipantVM Instance
        {
            get { return _instance; }
        }

        public ObservableCollection<ConferenceParticipantInfo> ExplicitConferenceParticipants { get; private set; }

        public ObservableCollection<ConferenceParticipantInfo> PhoneBookConferenceParticipants
        {
            get { return _phoneBookConferenceParticipants; }
            set { SetField(ref _phoneBookConferenceParticipants, value ?? new ObservableCollection<ConferenceParticipantInfo>(), "PhoneBookConferenceParticipants"); }
        }

        public ObservableCollection<PrivateConferenceParticipant> PrivateConferenceParticipants
        {
            get
            {
                var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
                var privateConference = profile == null ? null : profile.Conferences.Conferences.FirstOrDefault(c => c.IsPrivate);
                return privateConference == null ? NoParticipants : privateConference.Participants;
            }
        }

        /// <summary>
        /// True when at least one of the participant's numbers is ticked to be called.
        /// </summary>
        public bool HasAnyNumberSelected(ConferenceParticipantInfo confInfo)
        {
            return confInfo.IsExtensionSelected || confInfo.IsMobileSelected || confInfo.IsMobile2Selected ||
                   confInfo.IsHomeSelected || confInfo.IsHome2Selected ||
                   confInfo.IsBusinessSelected || confInfo.IsBusiness2Selected;
        }
    }
}
