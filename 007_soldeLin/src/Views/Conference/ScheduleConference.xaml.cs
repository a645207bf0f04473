using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.Views.Conference
{
    /// <summary>
    /// Chooses what to schedule: an audio conference (the schedule wizard window, loaded from the
    /// server) or a web meeting (a new CreateConference as web meeting).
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
            CreateConference.Show(new DetailedConferenceInfoVM { IsNew = true, VideoConference = true });
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferencesMain));
        }
    }
}
