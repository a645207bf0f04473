using System;
using System.Windows;
using System.Windows.Controls;
using MyPhone.Notifications;
using _soldeLin.Helpers;

namespace _soldeLin.Views.ForwardingRules
{
    /// <summary>
    /// Edits the Available (or a custom) forwarding profile in the call forwarding window: its
    /// status message and, for a custom profile, its name; Save sends it to the server.
    /// </summary>
    public partial class AvailableForwardingProfileView : UserControl
    {
        public AvailableForwardingProfileView()
        {
            InitializeComponent();
        }

        public ForwardingProfile AvailableProfile { get; set; }

        public bool ShowCustomProfile { get; set; }

        public bool IsCustomProfile { get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ShowProfile(AvailableProfile, ShowCustomProfile, customNamePanel, txtCustomName, txtCustomMessage);
        }

        public bool Save()
        {
            return SaveProfile(AvailableProfile, IsCustomProfile, txtCustomName, txtCustomMessage);
        }

        internal static void ShowProfile(ForwardingProfile profile, bool showCustomName, FrameworkElement customNamePanel,
            TextBox customName, TextBox customMessage)
        {
            customNamePanel.Visibility = showCustomName ? Visibility.Visible : Visibility.Collapsed;
            if (profile == null)
                return;
            customName.Text = profile.CustomName;
            customMessage.Text = profile.CustomMessage;
        }

        /// <summary>
        /// Copies the edited texts into the profile and sends it as an update, as ExceptionsView
        /// saves its profile; false when there is no profile or no authenticated channel.
        /// </summary>
        internal static bool SaveProfile(ForwardingProfile profile, bool isCustomProfile, TextBox customName, TextBox customMessage)
        {
            if (profile == null || App.Channel == null || !App.Channel.IsAuthenticated)
                return false;
            try
            {
                if (isCustomProfile)
                    profile.CustomName = customName.Text.Trim();
                profile.CustomMessage = customMessage.Text.Trim();
                var fwdProfiles = new ForwardingProfiles();
                fwdProfiles.Items.Add(profile);
                fwdProfiles.Action = ActionType.Updated;
                App.Channel.BeginRequest(new RequestUpdateFwdProfile { Update = fwdProfiles }, ResponseHelper.ResponseAcknowledgementReceived, null);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when saving forwarding profile");
                Log.Exception(ex);
                return false;
            }
        }
    }
}
