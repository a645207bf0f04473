using System;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;

namespace _soldeLin.Views.Conference
{
    /// <summary>
    /// The web meeting options of the conference being edited (the DataContext CreateConference
    /// hands on): its kind, video bandwidth (from the server's web meeting parameters) and what
    /// participants may do.
    /// </summary>
    public partial class ConferenceVideoSettings : UserControl
    {
        public ConferenceVideoSettings()
        {
            InitializeComponent();
            cmbProfileType.ItemsSource = Enum.GetValues(typeof(VideoConferenceProfileType));
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                return;
            }
            var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
            var settings = profile == null ? null : profile.VideoConferenceSettings;
            cmbBandwidth.ItemsSource = settings == null ? new Bandwidth[0] : settings.BitratesWithNames;
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.CreateConference));
        }
    }
}
