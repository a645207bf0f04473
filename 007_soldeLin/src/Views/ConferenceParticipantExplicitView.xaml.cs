/*
 * Code-behind for the view where conference participants are typed in by number. Typed numbers go
 * into the shared ConferenceParticipantVM's explicit list, and the grid is refreshed by hand after
 * each change. Starting the conference merges those numbers with the phone book contacts marked as
 * participating. It then clears both participant views, reloads the phone book view from
 * App.Channel, and raises the start event with the collected numbers.
 */
using _soldeLin.ExtendedControls;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.Model;
using _soldeLin.ViewModel;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.GridView;
using MyPhoneClientChannelNet.PublicAPI;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace _soldeLin.Views
{
    public partial class ConferenceParticipantExplicitView : UserControl, IDataChanged
    {
        private object _lockObject = new object();

        public ConferenceParticipantExplicitView()
        {
            InitializeComponent();
            // Gives the text box the application-wide Telerik theme.
            this.txtNumber.SetValue(StyleManager.ThemeProperty, StyleManager.ApplicationTheme);
        }

        private void AddContact()
        {
            // Empty input is ignored, so blank numbers never enter the list.
            if (string.IsNullOrEmpty(txtNumber.Text)) return;
            ConferenceParticipantVM.Instance.ExplicitConferenceParticipants.Add(new ConferenceParticipantInfo(txtNumber.Text, true));
            // The grid is refreshed explicitly after each list change so it redraws the new row.
            grdConferenceExplicitParticipants.Items.Refresh();
            txtNumber.Text = String.Empty;
        }

        private void imgAdd_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.AddContact();
        }

        private void imgOk_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Asks Biz to switch the visible control back to the phone book participant view.
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferenceParticipant));
        }

        private void btnStartConference_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var privateConferenceMembers = ConferenceParticipantVM.Instance.PhoneBookConferenceParticipants.Where(x => x.IsParticipating).ToList();
                // Nothing happens unless there is at least one typed number or one selected phone
                // book contact.
                if (ConferenceParticipantVM.Instance.ExplicitConferenceParticipants.Count > 0 || privateConferenceMembers.Count > 0)
                {
                    List<string> members = new List<string>();

                    foreach (var contact in ConferenceParticipantVM.Instance.ExplicitConferenceParticipants)
                    {
                        members.Add(contact.Number);
                    }

                    string number;

                    foreach (var phoneBookContact in privateConferenceMembers)
                    {
                        // A contact's extension is dialled when it has one, otherwise its full
                        // number. For example, an empty extension with number 5551234 adds
                        // 5551234.
                        number = string.IsNullOrEmpty(phoneBookContact.ExtensionNumber) ? phoneBookContact.Number : phoneBookContact.ExtensionNumber;
                        members.Add(number);
                    }

                    //create private conference
                    Clear();

                    // The `as` cast yields null if the main window returns some other control, and
                    // the reset is then skipped.
                    var conferenceParticipantView = ((MainWindow)App.Current.MainWindow).GetControl(ControlInView.ConferenceParticipant) as ConferenceParticipantView;
                    if (conferenceParticipantView != null)
                    {
                        conferenceParticipantView.Clear();
                        conferenceParticipantView.LoadDataFromChannel(App.Channel);
                    }

                    // Raised last, with the numbers in order: typed entries first, then phone book
                    // entries.
                    Biz.Instance.OnStartPrivateConference(new PrivateConferenceMembersEventArgs(members));
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so a failed start leaves the view as it
                // is without crashing.
                Log.Error("Error occurred when starting conference in explicit view");
                Log.Exception(ex);
            }
        }

        private void btnRemoveContact_Click(object sender, RoutedEventArgs e)
        {
            var button = (RadButton)sender;
            // The remove button sits inside a grid cell, and the cell's DataContext is the row's
            // participant.
            var conferenceParticipantInfo = ((GridViewCell)button.Parent).DataContext as ConferenceParticipantInfo;
            if (conferenceParticipantInfo != null)
            {
                ConferenceParticipantVM.Instance.ExplicitConferenceParticipants.Remove(conferenceParticipantInfo);
                grdConferenceExplicitParticipants.Items.Refresh();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The view binds to the shared singleton, so its data outlives the control itself.
            this.DataContext = ConferenceParticipantVM.Instance;
        }

        public void Clear()
        {
            try
            {
                ConferenceParticipantVM.Instance.ExplicitConferenceParticipants.Clear();
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when clearing explicit conference participant data");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Left empty, so there is nothing to load from the channel for this view.
        /// </summary>
        public void LoadDataFromChannel(IMyPhoneClientChannel channel)
        {
        }

        /// <summary>
        /// Left empty, so notifications have no effect on this view.
        /// </summary>
        public void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message)
        {
        }

        private void txtNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter adds the typed number, just like clicking the add image.
            if (e.Key == Key.Enter)
            {
                this.AddContact();
            }
        }
    }
}
