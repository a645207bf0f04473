using System.Collections.ObjectModel;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The user's conferences (audio and web meetings) as the dial pad and the conference views
    /// use them.
    /// </summary>
    public interface IConferenceListVM
    {
        ObservableCollection<ConferenceInfo> Conferences { get; }

        bool HasMoreThanOneActiveConference { get; }

        bool HasMoreThanTwoParticipantsInAnyActiveConference { get; }

        /// <summary>
        /// Pin of a conference started with "start now"; dialled when it appears in the list.
        /// </summary>
        string StartNowConferencePin { get; set; }

        void UpdateWebMeetings();
    }
}
