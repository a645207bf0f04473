/*
 * Shows the user's scheduled web meetings in a grid and lets them reload, edit or delete entries
 * through asynchronous requests run by RequestHelper. The grid's ItemsSource is the
 * WebMeetingsInfo collection on the ConferenceWebScheduleVM singleton, so every load, clear and
 * delete works on that shared state and then rebinds the grid. Editing first resets the
 * participant view and the view model, then asks the view model to load the chosen meeting's
 * details, and switches to the scheduling screen only after a successful response. Deleting always
 * asks for confirmation first.
 */
using _soldeLin.ViewModel;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.Model;

namespace _soldeLin.Views.Conference
{
    public partial class ConferenceWebListScheduleView : UserControl, IDataChanged
    {
        public ConferenceWebListScheduleView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empties the shared collection, then reassigns and rebinds it so the grid shows an empty
        /// list.
        /// </summary>
        public void Clear()
        {
            ConferenceWebScheduleVM.Instance.WebMeetingsInfo.Clear();

            grdScheduledConferences.ItemsSource = ConferenceWebScheduleVM.Instance.WebMeetingsInfo;
            grdScheduledConferences.Rebind();
        }

        public void LoadWebMeetings()
        {
            // When web meetings are unavailable, no request is sent and the grid keeps whatever it
            // already shows.
            if (ConferenceWebScheduleVM.Instance.CanUseWebMeeting)
            {
                RequestHelper.RunGetWebMeetingsRequestAsync(
                        ConferenceWebScheduleVM.Instance.GetAllMeetings,
                        (response) =>
                        {
                            // A null response, a failed response, or one without a meeting list
                            // leaves the current list and grid unchanged.
                            if (response != null && response.Success && response.WebMeetings != null)
                            {
                                // This replaces the collection object itself, so the grid must be
                                // pointed at the new instance; otherwise it would still show the
                                // old list.
                                ConferenceWebScheduleVM.Instance.WebMeetingsInfo = response.WebMeetings;

                                grdScheduledConferences.ItemsSource = ConferenceWebScheduleVM.Instance.WebMeetingsInfo;
                                grdScheduledConferences.Rebind();
                            }
                        },
                        TryFindResource("Msg_SendingRequest").ToString(),
                        null);
            }

        }
        
        /// <summary>
        /// Both IDataChanged members are left empty, so this view ignores channel data and
        /// notifications.
        /// </summary>
        public void LoadDataFromChannel(IMyPhoneClientChannel channel)
        {
        }

        public void ProcessNotification(IMyPhoneClientChannel channel, IExtensible message)
        {
        }

        /// <summary>
        /// Adapts the object argument passed by the request helper; a key that is not a string
        /// reaches the view model as null.
        /// </summary>
        private Model.Response DeleteMeeting(object masterKey)
        {
            string masterKeyString = masterKey as String;
            return ConferenceWebScheduleVM.Instance.DeleteMeeting(masterKeyString);
           
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferencesMain));
        }
        
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is its grid row's meeting; any other DataContext gives null
            // and the click does nothing.
            WebMeetingInfo confInfo = ((FrameworkElement)sender).DataContext as WebMeetingInfo;
            if (confInfo != null)
            {
                ConferenceWebScheduleChooseParticipants chooseParticipantsView = ((MainWindow)Application.Current.MainWindow).GetControl(ControlInView.WebScheduleChooseParticipants) as ConferenceWebScheduleChooseParticipants;

                if (chooseParticipantsView != null)
                {
                    // The participant view and the view model data are cleared before the details
                    // request, so the edit screen is filled only from the selected meeting.
                    chooseParticipantsView.ClearParticipations();
                }

                ConferenceWebScheduleVM.Instance.ClearData();
                RequestHelper.RunWebMeetingRequestAsync(
                    ConferenceWebScheduleVM.Instance.SetMeetingDetails,
                    confInfo,
                    (response) =>
                    {
                        if (response != null)
                        {
                            if (response.Success)
                            {
                                if (chooseParticipantsView != null)
                                {
                                    chooseParticipantsView.UpdateConferenceParticipants();
                                }

                                // Navigation happens only after a successful details request; a
                                // null response does nothing.
                                Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.WebScheduleConference));
                            }
                            else
                            {
                                // On failure the server's message is shown, and the user stays on
                                // the list.
                                MessageWindow messageWin = new MessageWindow(TryFindResource("MainTitle").ToString(), response.Message, Application.Current.MainWindow, false);
                                messageWin.Show();
                            }
                        }
                    },
                    TryFindResource("Msg_SendingRequest").ToString(),
                    null);
            }
        }

        private void DeleteWebMeeting(WebMeetingInfo confInfo)
        {
            if (confInfo != null)
            {
                MessageWindow messageWin = new MessageWindow(TryFindResource("WebMeeting_Delete").ToString(), TryFindResource("WebMeeting_Delete_Confirm_Message").ToString(), Application.Current.MainWindow, true);
                // The delete request runs only inside the callback given to the confirmation
                // window.
                messageWin.ShowFakeDialog(delegate()
                {
                    RequestHelper.RunWebMeetingRequestAsync(
                        DeleteMeeting,
                        confInfo.MasterKey,
                        (response) =>
                        {
                            if (response != null)
                            {
                                if (response.Success)
                                {
                                    // Only the local item is removed; the list is not reloaded
                                    // from the server.
                                    ConferenceWebScheduleVM.Instance.WebMeetingsInfo.Remove(confInfo);
                                }
                                else
                                {
                                    // A failed delete leaves the item in the list and shows the
                                    // response message.
                                    MessageWindow messageWin2 = new MessageWindow(TryFindResource("MainTitle").ToString(), response.Message, Application.Current.MainWindow, false);
                                    messageWin2.Show();
                                }
                            }
                        },
                        TryFindResource("Msg_SendingRequest").ToString(),
                        null);
                }, null);
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // As with editing, a sender whose DataContext is not a meeting passes null, and
            // DeleteWebMeeting ignores null.
            WebMeetingInfo confInfo = ((FrameworkElement)sender).DataContext as WebMeetingInfo;

            DeleteWebMeeting(confInfo);
        }

        private void grdScheduledConferences_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key removes the selected row after confirmation; without a selection the
            // key press is ignored.
            if (e.Key == Key.Delete && grdScheduledConferences.SelectedItem != null)
            {
                DeleteWebMeeting(grdScheduledConferences.SelectedItem as WebMeetingInfo);
            }
        }
    }
}
