/*
 * Code-behind for a form that collects email addresses for a scheduled conference into the shared
 * ConfScheduleVM.Instance list, which is also its DataContext. A typed address is checked and
 * added when the user presses Enter or the add button. Each row's remove button deletes its entry,
 * and the grid is refreshed by hand after each change. The IDataChanged channel methods do nothing
 * here.
 */
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using _soldeLin.AppWindows;
using _soldeLin.Interfaces;
using _soldeLin.ViewModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace _soldeLin.Views.Conference
{
    public partial class ConferenceScheduleAddEmailsView : UserControl, IDataChanged
    {
        public ConferenceScheduleAddEmailsView()
        {
            InitializeComponent();
            
            DataContext = ConfScheduleVM.Instance;            
        }

        public void Clear()
        {
            txtEmail.Text = string.Empty;
            ConfScheduleVM.Instance.EmailConferenceParticipants.Clear();
        }

        public void LoadDataFromChannel(MyPhoneClientChannelNet.PublicAPI.IMyPhoneClientChannel channel)
        { }

        public void ProcessNotification(MyPhoneClientChannelNet.PublicAPI.IMyPhoneClientChannel channel, ProtoBuf.IExtensible message)
        { }

        private void _AddEmail()
        {
            // Blank input is ignored without a message. A non-empty invalid address shows an error
            // window and keeps the text in the box for correction.
            if (string.IsNullOrEmpty(txtEmail.Text))
                return;

            if (!_IsValidEmail(txtEmail.Text))
            {
                new MessageWindow(TryFindResource("MainTitle").ToString(),
                                  TryFindResource("Conference_Schedule_ErrorInvalidEmail").ToString(),
                                  Application.Current.MainWindow, false).Show();
                return;
            }

            ConfScheduleVM.Instance.EmailConferenceParticipants.Add(ConferenceParticipantInfo.CreateByEmail(txtEmail.Text));
            grdConferenceEmailParticipants.Items.Refresh();

            txtEmail.Text = string.Empty;
        }

        private static bool _IsValidEmail(string email)
        {
            try
            {
                new MailAddress(email);
                return true;
            }
            catch
            {
                return false;
            }        
        }

        private void btnRemoveEmail_Click(object sender, RoutedEventArgs e)
        {
            var cmd = (RadButton)sender;
            // The button must sit directly inside a GridViewCell whose DataContext is the row's
            // participant; a row of any other type is left alone.
            var emailInfo = ((GridViewCell)cmd.Parent).DataContext as ConferenceParticipantInfo;
            if (emailInfo != null)
            {
                ConfScheduleVM.Instance.EmailConferenceParticipants.Remove(emailInfo);
                grdConferenceEmailParticipants.Items.Refresh();
            }
        }

        private void txtEmail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                _AddEmail();
        }

        private void btnAddEmail_Click(object sender, RoutedEventArgs e)
        {
            _AddEmail();
        }

        private void btnAddContact_Click(object sender, RoutedEventArgs e)
        {
            // The phone-book chooser is given the grid's Refresh method, the same refresh the
            // other handlers call after they change the list.
            new ChooseConferencePhoneBookContacts().ShowFakeDialog(grdConferenceEmailParticipants.Items.Refresh);
        }
    }
}
