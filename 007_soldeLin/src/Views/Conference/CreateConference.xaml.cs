/*
 * The main window holds the instance of this view. Show sets its DataContext to a
 * DetailedConferenceInfoVM, writes the duration into the text box and switches to the view.
 * Invitees arrive from the search box through the TextReady callback set in the constructor.
 * Saving first runs TakeInput, which checks the name and minutes and writes Duration. It then
 * awaits ConferenceAPI.CreateOrUpdateConference and leaves the view only on a true result. The
 * video settings view receives the same object, so its edits apply to this conference directly.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.Views.Conference
{
    /// <summary>
    /// Creates or changes a conference (audio, or a web meeting when VideoConference is set): its
    /// name, description, start, length and invitees (added through the search box), then saves it
    /// on the server or starts it at once.
    /// </summary>
    public partial class CreateConference : UserControl
    {
        public CreateConference()
        {
            InitializeComponent();
            // Every participant the search box produces is routed to AddParticipant.
            searchParticipant.TextReady = AddParticipant;
        }

        private DetailedConferenceInfoVM Details
        {
            // Null until Show sets the DataContext; every handler then returns without acting.
            get { return DataContext as DetailedConferenceInfoVM; }
        }

        /// <summary>
        /// Shows the conference in the main window's view.
        /// </summary>
        public static Task Show(DetailedConferenceInfoVM details)
        {
            // When the control is not a CreateConference, the view still switches but no data is
            // set on it.
            var view = App.GetMainWindow().GetControl(ControlInView.CreateConference) as CreateConference;
            if (view != null)
            {
                view.DataContext = details;
                // The minutes are truncated to a whole number, so 90.5 shows as "90". They are
                // written in the current culture, the same culture TakeInput parses them back
                // with.
                view.txtDuration.Text = ((int)details.Duration.TotalMinutes).ToString(CultureInfo.CurrentCulture);
                view.searchParticipant.VideoConference = details.VideoConference;
            }
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.CreateConference));
            // The work is synchronous, so a completed task is returned.
            return Task.FromResult(0);
        }

        private void AddParticipant(SimpleConferenceParticipantVM participant)
        {
            // A participant with neither number nor e-mail is ignored, and the search text is left
            // as it was.
            if (Details == null || (string.IsNullOrEmpty(participant.Number) && string.IsNullOrEmpty(participant.Email)))
            {
                return;
            }
            Details.Participants.Add(participant);
            // Clearing the box after a successful add readies it for the next invitee.
            searchParticipant.Text = string.Empty;
        }

        private void btnVideoSettings_Click(object sender, RoutedEventArgs e)
        {
            var settings = App.GetMainWindow().GetControl(ControlInView.ConferenceVideoSettings);
            // The settings view gets the very DetailedConferenceInfoVM being edited here, not a
            // copy.
            settings.DataContext = Details;
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferenceVideoSettings));
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            var participant = lstParticipants.SelectedItem as SimpleConferenceParticipantVM;
            if (Details != null && participant != null)
            {
                Details.Participants.Remove(participant);
            }
        }

        /// <summary>
        /// A name and a whole number of minutes above zero are needed; the duration is taken
        /// into the conference.
        /// </summary>
        private bool TakeInput()
        {
            int minutes;
            if (Details == null)
            {
                return false;
            }
            // IsNullOrEmpty lets a name made only of spaces pass.
            if (string.IsNullOrEmpty(Details.NameOfConference))
            {
                // The English text is used when the resource is missing.
                ShowMessage(TryFindResource("Conference_Schedule_ErrorNoName") as string ?? "Enter a name for the conference.");
                return false;
            }
            // For example, "45" gives 45 minutes, while "0", "-5", "1.5" and "" are all rejected.
            // NumberStyles.Integer allows surrounding spaces and a sign.
            if (!int.TryParse(txtDuration.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out minutes) || minutes <= 0)
            {
                ShowMessage("Enter the length of the conference in minutes.");
                return false;
            }
            // Duration is written only after both checks pass, so rejected input leaves the
            // earlier value in place.
            Details.Duration = TimeSpan.FromMinutes(minutes);
            return true;
        }

        private async void Save(bool startNow)
        {
            if (!TakeInput())
            {
                return;
            }
            try
            {
                // On false the view stays open with the input kept, so the user can try again.
                if (await ConferenceAPI.CreateOrUpdateConference(Details, startNow))
                {
                    Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferencesMain));
                }
            }
            catch (Exception ex)
            {
                // Save is async void, so a failure is logged here rather than left to reach the
                // dispatcher.
                Log.Error("Error occurred when saving the conference");
                Log.Exception(ex);
            }
        }

        private void btnStartNow_Click(object sender, RoutedEventArgs e)
        {
            Save(true);
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            Save(false);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferencesMain));
        }

        private void ShowMessage(string message)
        {
            // The title falls back to empty when the MainTitle resource is missing.
            new MessageWindow(TryFindResource("MainTitle") as string ?? string.Empty, message, Application.Current.MainWindow).Show();
        }
    }
}
