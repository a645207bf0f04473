/*
 * Drives a three-step conference scheduling view: set parameters, choose participants, then add
 * emails. A private State value controls which child view and which buttons are visible, and Next
 * and Back move between the steps. All form data lives in the ConfScheduleVM singleton, which is
 * the DataContext. Loading and notifications from the channel go only to the participant chooser.
 * Scheduling validates the form, builds one upsert request from the singleton and sends it
 * asynchronously. When the request completes, the view clears itself and closes.
 */
namespace _soldeLin.Views.Conference
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using _soldeLin.AppWindows;
    using _soldeLin.ExtendedControls;
    using _soldeLin.Helpers;
    using _soldeLin.Interfaces;
    using _soldeLin.ViewModel;
    using MyPhoneClientChannelNet.PublicAPI;
    using Telerik.Windows.Controls;
    using Log = _soldeLin.Log;

    /// <summary>
    /// Interaction logic for ConferenceScheduleView.xaml
    /// </summary>
    public partial class ConferenceScheduleView : IDataChanged
    {
        private enum State
        {
            SetParams,
            ChooseParticipants,
            AddEmails
        }

        /// <summary>
        /// Defaults to SetParams, the first enum member. A first _SetState(SetParams) therefore
        /// returns early and leaves the controls as they start.
        /// </summary>
        private State _state;

        #region Constructor, initialize

        public ConferenceScheduleView()
        {
            InitializeComponent();
            SetCulture();
            // Both date pickers share one handler that limits selection to dates from now on each
            // time the drop-down opens.
            this.datePickerStart.DropDownOpened += this.datePicker_DropDownOpened;
            this.datePickerEnd.DropDownOpened += this.datePicker_DropDownOpened;
            _BindToViewModel();
        }

        private void SetCulture()
        {
            try
            {
                // Culture is applied to all four pickers only when a two-letter culture code is
                // set; otherwise they keep their defaults.
                if (!string.IsNullOrEmpty(App.CurrentTwoLetterISOCulture))
                {
                    datePickerStart.Culture = App.CurrentCulture;
                    datePickerEnd.Culture = App.CurrentCulture;
                    timePickerStart.Culture = App.CurrentCulture;
                    timePickerEnd.Culture = App.CurrentCulture;
                }
            }
            catch (Exception e)
            {
                Log.Error("Error occurred when trying to initialize culture in conference schedule view");
                Log.Exception(e);
            }
        }

        #endregion

        #region IDataChanged

        /// <summary>
        /// Clear all data in conference binded to views in this control
        /// </summary>
        public void Clear()
        {
            // This resets the shared singleton, so any other user of ConfScheduleVM.Instance also
            // sees the cleared form.
            ConfScheduleVM.Instance.Clear();

            viewChooseParticipants.Clear();
            viewAddEmails.Clear();
        }

        /// <summary>
        /// Load data from given channel.
        /// View must load all needed data in observable collections
        /// </summary>
        /// <param name="channel">Used to execute requests</param>
        public void LoadDataFromChannel(IMyPhoneClientChannel channel)
        {
            // Only the participant chooser needs channel data; the other steps work from the view
            // model alone.
            viewChooseParticipants.LoadDataFromChannel(channel);
        }

        /// <summary>
        /// Process notification from PBX.
        /// This method is also used to update data which was initially loaded
        /// </summary>
        public void ProcessNotification(IMyPhoneClientChannel channel, ProtoBuf.IExtensible message)
        {
            viewChooseParticipants.ProcessNotification(channel, message);
        }

        /// <summary>
        /// Only update data into observable collections, but do not attach anything into customer at PBX
        /// </summary>
        public void UpdateCollectionSource()
        {
            viewChooseParticipants.UpdateCollectionSource();
        }

        #endregion

        #region Bind to VM and change visibility of controls according to state

        private void _BindToViewModel()
        {
            this.DataContext = ConfScheduleVM.Instance;
        }

        private void _SetState(State state)
        {
            // Repeated calls with the current state do nothing, so the visibility and layout below
            // are applied only on a real change.
            if (_state == state)
                return;

            _state = state;

            switch (state)
            {
                case State.SetParams:
                    this.viewSetParams.Visibility = Visibility.Visible;
                    this.viewChooseParticipants.Visibility = Visibility.Collapsed;
                    this.viewAddEmails.Visibility = Visibility.Collapsed;

                    // Column 0 is zeroed while btnSchedule is hidden, and column 1 is zeroed while
                    // btnNext is hidden.
                    this.grdButtons.ColumnDefinitions[0].Width = new GridLength(0);
                    this.grdButtons.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);

                    this.btnSchedule.Visibility = Visibility.Collapsed;
                    this.btnNext.Visibility = Visibility.Visible;
                    break;

                case State.ChooseParticipants:
                    this.viewSetParams.Visibility = Visibility.Collapsed;
                    this.viewChooseParticipants.Visibility = Visibility.Visible;
                    this.viewAddEmails.Visibility = Visibility.Collapsed;

                    // Both buttons show on this step, with the grid split 1.5:1.
                    this.grdButtons.ColumnDefinitions[0].Width = new GridLength(1.5, GridUnitType.Star);
                    this.grdButtons.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);

                    this.btnSchedule.Visibility = Visibility.Visible;
                    this.btnNext.Visibility = Visibility.Visible;
                    break;

                case State.AddEmails:
                    this.viewSetParams.Visibility = Visibility.Collapsed;
                    this.viewChooseParticipants.Visibility = Visibility.Collapsed;
                    this.viewAddEmails.Visibility = Visibility.Visible;

                    this.grdButtons.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                    this.grdButtons.ColumnDefinitions[1].Width = new GridLength(0);

                    this.btnSchedule.Visibility = Visibility.Visible;
                    this.btnNext.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Clears the singleton and both child views before closing, so the next opening starts
        /// with an empty form.
        /// </summary>
        private void _Cancel()
        {
            Clear();
            this.Close();
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (!_ValidateData())
                return;

            try
            {
                // Only phone book participants marked IsParticipating become internal
                // participants.
                var contacts = ConfScheduleVM.Instance.PhoneBookConferenceParticipants
                    .Where(x => x.IsParticipating).ToList();

                // With neither emails nor internal participants, the click returns silently with
                // no message and no request.
                if (ConfScheduleVM.Instance.EmailConferenceParticipants.Count == 0 &&
                    contacts.Count == 0)
                {
                    return;
                }

                var vm = ConfScheduleVM.Instance;

                // Dates are sent in UTC, formatted with the view model's DATE_TIME_FORMAT.
                // DisableUserInteractions is the inverse of EnableAnnouncements. Email addresses
                // and extension numbers are joined with commas, for example extensions 101 and 102
                // become "101,102".
                var request = new MyPhone.Notifications.RequestUpsertScheduledConference
                {
                    Id = vm.ConfTemplate.Id,
                    StartAtUTC = vm.StartDate.ToUniversalTime().ToString(ConfScheduleVM.DATE_TIME_FORMAT),
                    EndAtUTC = vm.EndDate.ToUniversalTime().ToString(ConfScheduleVM.DATE_TIME_FORMAT),
                    Name = vm.Name,
                    Description = vm.Description,
                    Moderators = vm.ConfTemplate.Moderators,
                    DisableUserInteractions = !vm.EnableAnnouncements,
                    ConferencePIN = vm.ConfTemplate.ConferencePIN,
                    ExternalNumberOfConference = vm.MainDidNumber,
                    Emails = string.Join(",", vm.EmailConferenceParticipants.Select(x => x.Email)),
                    EmailBody = vm.ConfTemplate.EmailBody,                                     
                    InternalParticipants = string.Join(",", contacts.Select(x => x.ExtensionNumber))                    
                };

                // The callback ignores the success flag and always cancels, so the form is cleared
                // and closed whether or not the request succeeded.
                RequestHelper.RunRequestAsync(request,
                    (success, msg) => { _Cancel(); },
                    this.TryFindResource("Msg_SendingRequest").ToString());
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when starting conference in explicit view");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// The checks run in order: name, then all four date and time pickers, then start not after
        /// end. Only the first failure is shown, as a message window over the main window. Equal
        /// start and end times pass.
        /// </summary>
        private bool _ValidateData()
        {
            if (string.IsNullOrEmpty(ConfScheduleVM.Instance.Name))
            {
                new MessageWindow(TryFindResource("MainTitle").ToString(),
                    TryFindResource("Conference_Schedule_ErrorNoName").ToString(),
                    Application.Current.MainWindow, false).Show();
                return false;
            }

            if (datePickerStart.SelectedValue == null || timePickerStart.SelectedValue == null ||
                datePickerEnd.SelectedValue == null || timePickerEnd.SelectedValue == null)
            {
                new MessageWindow(TryFindResource("MainTitle").ToString(),
                    TryFindResource("Conference_Schedule_ErrorNoDates").ToString(),
                    Application.Current.MainWindow, false).Show();
                return false;
            }
            
            if (ConfScheduleVM.Instance.StartDate > ConfScheduleVM.Instance.EndDate)
            {
                new MessageWindow(TryFindResource("MainTitle").ToString(),
                    TryFindResource("Conference_Schedule_ErrorInvalidDates").ToString(),
                    Application.Current.MainWindow, false).Show();
                return false;
            }

            return true;
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            switch (_state)
            {
                case State.SetParams:
                    // Leaving the first step requires valid data, but the participant step can
                    // always advance. Next does nothing in AddEmails, where that button is
                    // collapsed.
                    if (_ValidateData())
                        _SetState(State.ChooseParticipants);
                    break;

                case State.ChooseParticipants:
                    _SetState(State.AddEmails);
                    break;
            }
        }

        private void datePicker_DropDownOpened(object sender, RoutedEventArgs e)
        {
            var uiElement = (Telerik.Windows.Controls.RadDateTimePicker)sender;

            // The lower bound is reset to the current time on every opening, so a picker left open
            // does not offer times that have already passed.
            uiElement.DisplayDateStart = DateTime.Now;
            uiElement.SelectableDateStart = uiElement.DisplayDateStart;
        }

        private void ConferenceScheduleView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding the view returns it to the first step without clearing data, so it reopens on
            // the parameters page with the previous values.
            if (!(bool)e.NewValue)
            {
                _SetState(State.SetParams);
            }
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            switch (_state)
            {
                case State.SetParams:
                    // Back on the first step cancels, which clears the form and closes the view;
                    // on later steps it moves back one step.
                    _Cancel();
                    break;

                case State.ChooseParticipants:
                    _SetState(State.SetParams);
                    break;

                case State.AddEmails:
                    _SetState(State.ChooseParticipants);
                    break;
            }
        }
    }
}
