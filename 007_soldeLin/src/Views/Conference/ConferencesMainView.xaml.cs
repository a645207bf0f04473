/*
 * Lists the conferences of the current user profile each time the view becomes visible, and wires
 * the buttons to act on them. Navigation buttons switch the main window's content through
 * Biz.Instance.OnControlInViewChanged. The edit, participants and delete buttons pass the list's
 * selected conference to ConferenceAPI.
 */
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.Views.Conference
{
    /// <summary>
    /// The user's conferences (scheduled, running, web meetings) as the server lists them, with
    /// what can be done to the selected one.
    /// </summary>
    public partial class ConferencesMainView : UserControl
    {
        public ConferencesMainView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read from the list at each use, so it is null when nothing is selected or the selected
        /// item is not a ConferenceInfo.
        /// </summary>
        private ViewModel.ConferenceInfo Selected
        {
            get { return lstConferences.SelectedItem as ViewModel.ConferenceInfo; }
        }

        /// <summary>
        /// Each time the view is shown it lists the conferences of the current profile.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible reloads; hiding the view leaves the list as it is.
            if (!(bool)e.NewValue)
            {
                return;
            }
            var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
            // A missing profile or conference list sets the source to null, which empties the list
            // instead of keeping the previous profile's conferences.
            lstConferences.ItemsSource = profile == null || profile.Conferences == null ? null : profile.Conferences.Conferences;
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            CreateConference.Show(new DetailedConferenceInfoVM { IsNew = true });
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ScheduleConference));
        }

        /// <summary>
        /// The web-meeting list, loaded from the web meeting server each time it is opened.
        /// </summary>
        private void btnWebMeetings_Click(object sender, RoutedEventArgs e)
        {
            ((WebMeeting.ConferenceWebListScheduleView)App.GetMainWindow().GetControl(ControlInView.WebScheduleConference)).LoadWebMeetings();
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.WebScheduleConference));
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // A private conference is not opened for editing, and the click does nothing.
            if (Selected != null && !Selected.IsPrivate)
            {
                ConferenceAPI.EditScheduledConference(Selected);
            }
        }

        private void btnParticipants_Click(object sender, RoutedEventArgs e)
        {
            if (Selected == null)
            {
                return;
            }
            // A running conference opens the participants view; any other one gets participants
            // added through ConferenceAPI.
            if (Selected.IsActive)
            {
                Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.PrivateConferenceParticipants));
            }
            else
            {
                ConferenceAPI.AddParticipants(Selected);
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            ConferenceAPI.DeleteConference(Selected);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.DialPad));
        }
    }
}
