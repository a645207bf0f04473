using System.Collections.ObjectModel;
using System.Linq;
using _soldeLin.Interfaces;
using _soldeLin.Model;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The people chosen for a conference started from the dial pad: numbers typed in, phone-book
    /// contacts ticked (with the numbers chosen for each), and the participants of the private
    /// conference already going on.
    /// </summary>
    public class ConferenceParticipantVM : BaseNotifyPropertyChanged
    {
        private static readonly ConferenceParticipantVM _instance = new ConferenceParticipantVM();
        private static readonly ObservableCollection<PrivateConferenceParticipant> NoParticipants = new ObservableCollection<PrivateConferenceParticipant>();
        private ObservableCollection<ConferenceParticipantInfo> _phoneBookConferenceParticipants = new ObservableCollection<ConferenceParticipantInfo>();

        public static ConferenceParticipantVM Instance
        {
            get { return _instance; }
        }

        public ObservableCollection<ConferenceParticipantInfo> ExplicitConferenceParticipants { get; } = new ObservableCollection<ConferenceParticipantInfo>();

        public ObservableCollection<ConferenceParticipantInfo> PhoneBookConferenceParticipants
        {
            get { return _phoneBookConferenceParticipants; }
            set { SetField(ref _phoneBookConferenceParticipants, value, "PhoneBookConferenceParticipants"); }
        }

        /// <summary>
        /// The participants of the user's private conference; empty when there is none.
        /// </summary>
        public ObservableCollection<PrivateConferenceParticipant> PrivateConferenceParticipants
        {
            get
            {
                var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
                var conference = profile == null || profile.Conferences == null ? null : profile.Conferences.Conferences.FirstOrDefault(x => x.IsPrivate);
                return conference == null || conference.Participants == null ? NoParticipants : conference.Participants;
            }
        }

        /// <summary>
        /// Whether any of the contact's numbers is chosen to be called.
        /// </summary>
        public bool HasAnyNumberSelected(ConferenceParticipantInfo participant)
        {
            return participant.IsExtensionSelected || participant.IsMobileSelected || participant.IsMobile2Selected
                || participant.IsHomeSelected || participant.IsHome2Selected || participant.IsBusinessSelected || participant.IsBusiness2Selected;
        }
    }
}
