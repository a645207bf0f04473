/*
 * Exposes four dependency properties that the dial pad sets: a status string and three enable
 * flags for its buttons. When the control loads, it points the phone-mode button at the shared
 * dial pad view model. It also listens for message-waiting changes so it can show the unread
 * voice-mail count. The voice-mail button hands a view change to Biz. The queue button sends the
 * phone server a change-status request that flips the profile's cached queue status.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

namespace _soldeLin.Views
{
    /// <summary>
    /// The dial pad's status line (line registration or a short message) with the phone-mode,
    /// voice-mail and queue-login buttons the dial pad enables.
    /// </summary>
    public partial class DialPadStatusControl : UserControl
    {
        /// <summary>
        /// Starts empty; the dial pad writes the status text here through UpdateLineStatusMessage.
        /// </summary>
        public static readonly DependencyProperty LineStatusProperty = DependencyProperty.Register("LineStatus",
            typeof(string), typeof(DialPadStatusControl), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// The three enable flags all default to false until the dial pad sets them.
        /// </summary>
        public static readonly DependencyProperty IsPhoneBtnEnabledProperty = DependencyProperty.Register("IsPhoneBtnEnabled",
            typeof(bool), typeof(DialPadStatusControl), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsQueueBtnEnabledProperty = DependencyProperty.Register("IsQueueBtnEnabled",
            typeof(bool), typeof(DialPadStatusControl), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsVoiceMailBtnEnabledProperty = DependencyProperty.Register("IsVoiceMailBtnEnabled",
            typeof(bool), typeof(DialPadStatusControl), new FrameworkPropertyMetadata(false));

        public DialPadStatusControl()
        {
            InitializeComponent();
            // The DataContext is assigned again on every Loaded event, always to the view model's
            // single shared instance.
            Loaded += (sender, e) => btnPhoneMode.DataContext = DialPadOperationsVM.Instance;
            // The count of new voice mails (message-waiting indication) beside the voice-mail button's text.
            Biz.Instance.MWIChanged += (sender, e) => txtNewVoiceMails.Text = e.UnRead > 0 ? e.UnRead.ToString() : string.Empty;
        }

        public string LineStatus
        {
            get { return (string)GetValue(LineStatusProperty); }
            set { SetValue(LineStatusProperty, value); }
        }

        public bool IsPhoneBtnEnabled
        {
            get { return (bool)GetValue(IsPhoneBtnEnabledProperty); }
            set { SetValue(IsPhoneBtnEnabledProperty, value); }
        }

        public bool IsQueueBtnEnabled
        {
            get { return (bool)GetValue(IsQueueBtnEnabledProperty); }
            set { SetValue(IsQueueBtnEnabledProperty, value); }
        }

        public bool IsVoiceMailBtnEnabled
        {
            get { return (bool)GetValue(IsVoiceMailBtnEnabledProperty); }
            set { SetValue(IsVoiceMailBtnEnabledProperty, value); }
        }

        private void btnVoiceMail_Click(object sender, RoutedEventArgs e)
        {
            // This only raises the control-in-view change on Biz with the voice-mail view. The
            // control does not switch any view itself.
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.VoiceMailInfo));
        }

        /// <summary>
        /// Logs the user in to or out of all their queues, the opposite of the current status.
        /// </summary>
        private void btnQueues_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var profile = DialPadOperationsVM.Instance.CurrentUserProfileInfo;
                // Without a profile, or without an authenticated channel, the click does nothing
                // and logs nothing.
                if (profile == null || App.Channel == null || !App.Channel.IsAuthenticated)
                    return;

                // The requested status is the negation of the cached profile flag, so a profile
                // showing true sends false. A null response, or one that is not an acknowledge, is
                // not treated as a failure.
                var response = App.Channel.Request(new RequestChangeStatus { QueueStatus = !profile.QueueStatus }) as ResponseAcknowledge;
                if (response != null && response.Success == false)
                    Log.Error("Queue login change failed: " + response.Message);
            }
            catch (Exception ex)
            {
                // Exceptions from the request are logged and swallowed here, so they never reach
                // WPF's click handling.
                Log.Error("Error occurred when changing the queue login");
                Log.Exception(ex);
            }
        }
    }
}
