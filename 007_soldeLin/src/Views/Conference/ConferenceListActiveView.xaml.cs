/*
 * Each time the control is shown, it lists the active conferences from the current user profile,
 * with the private one first, and selects the first of them. Choosing a conference binds its
 * participants to the list below. Every action button passes the selected conference or
 * participant to ConferenceAPI, and does nothing when none is selected.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.Model;
using _soldeLin.ViewModel;

namespace _soldeLin.Views.Conference
{
    /// <summary>
    /// The conferences going on (the private one first) and the participants of the chosen one:
    /// mute, drop or call again a participant, add participants, stop the conference.
    /// </summary>
    public partial class ConferenceListActiveView : UserControl
    {
        public ConferenceListActiveView()
        {
            InitializeComponent();
        }

        private ViewModel.ConferenceInfo Conference
        {
            get { return cmbConferences.SelectedItem as ViewModel.ConferenceInfo; }
        }

        private PrivateConferenceParticipant Participant
        {
            get { return lstParticipants.SelectedItem as PrivateConferenceParticipant; }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                return;
            }
            var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
            // OrderBy gives private conferences key 0 and the rest key 1, and its sort is stable.
            // For example, public A, private B, public C become B, A, C.
            var active = profile == null || profile.Conferences == null
                ? new ViewModel.ConferenceInfo[0]
                : profile.Conferences.Conferences.Where(c => c.IsActive).OrderBy(c => c.IsPrivate ? 0 : 1).ToArray();
            cmbConferences.ItemsSource = active;
            // An index of -1 leaves nothing selected, so the participant and conference buttons do
            // nothing.
            cmbConferences.SelectedIndex = active.Length > 0 ? 0 : -1;
        }

        private void cmbConferences_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection also clears the participant list.
            lstParticipants.ItemsSource = Conference == null ? null : Conference.Participants;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (Conference != null)
            {
                ConferenceAPI.AddParticipants(Conference);
            }
        }

        private void btnMute_Click(object sender, RoutedEventArgs e)
        {
            if (Participant != null)
            {
                // The participant is passed together with the conference selected above it.
                ConferenceAPI.ToggleMuteParticipant(Participant, Conference);
            }
        }

        private void btnDropOrCall_Click(object sender, RoutedEventArgs e)
        {
            if (Participant != null)
            {
                // One handler serves the drop-or-call button; the action taken is left to
                // ConferenceAPI.
                ConferenceAPI.ToggleParticipantAction(Participant, Conference);
            }
        }

        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            if (Conference != null)
            {
                ConferenceAPI.StopConference(Conference);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.DialPad));
        }
    }
}
