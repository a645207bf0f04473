using System.Windows;
using System.Windows.Controls;
using MyPhone.Notifications;

namespace _soldeLin.Views.ForwardingRules
{
    /// <summary>
    /// Edits the Away, Out of office (or a custom) forwarding profile in the call forwarding
    /// window, as AvailableForwardingProfileView does.
    /// </summary>
    public partial class AwayForwardingProfilesView : UserControl
    {
        public AwayForwardingProfilesView()
        {
            InitializeComponent();
        }

        public ForwardingProfile AwayProfile { get; set; }

        public bool ShowCustomProfile { get; set; }

        public bool IsCustomProfile { get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            AvailableForwardingProfileView.ShowProfile(AwayProfile, ShowCustomProfile, customNamePanel, txtCustomName, txtCustomMessage);
        }

        public bool Save()
        {
            return AvailableForwardingProfileView.SaveProfile(AwayProfile, IsCustomProfile, txtCustomName, txtCustomMessage);
        }
    }
}
