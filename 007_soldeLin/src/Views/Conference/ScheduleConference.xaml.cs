using System.Linq;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.Views.Conference
{
    /// <summary>
    /// Chooses what to schedule: an audio conference (the schedule wizard window, loaded from the
    /// server) or a web meeting (a new CreateConference as web meeting, with the user's defaults).
    /// </summary>
    public partial class ScheduleConference : UserControl
    {
        public ScheduleConference()
        {
            InitializeComponent();
        }

        private void btnAudioConference_Click(object sender, RoutedEventArgs e)
        {
            var wizard = new ConferenceScheduleView { Owner = Window.GetWindow(this) };
            wizard.Clear();
            wizard.LoadDataFromChannel(App.Channel);
            wizard.Show();
        }

        private void btnWebMeeting_Click(object sender, RoutedEventArgs e)
        {
            var details = new DetailedConferenceInfoVM { IsNew = true, VideoConference = true };
            // the user's web-meeting defaults, as a meeting from the server gets them
            var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
            var videoSettings = profile == null ? null : profile.VideoConferenceSettings;
            if (videoSettings != null)
            {
                details.VideoBandwidth = videoSettings.BitratesWithNames.FirstOrDefault(b => b.Speed == videoSettings.DefaultBitrate);
                details.ScreenSharingBandwidth = videoSettings.DefaultDataBitrate;
                details.Mcu = videoSettings.GetDefaultMcu();
            }
            CreateConference.Show(details);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferencesMain));
        }
    }
}
