/*
 * Lets the user enter a web meeting's name, description, start date and time, and duration, all
 * bound to the shared ConferenceWebScheduleVM instance used as DataContext. Next checks these
 * fields in order and, only if all pass, asks Biz to show the advanced settings step. Back returns
 * to the main conferences view without checking anything. The start pickers take the app culture,
 * and the date picker blocks dates before now each time it opens.
 */
using _soldeLin.AppWindows;
using _soldeLin.Helpers;
using _soldeLin.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;


namespace _soldeLin.Views.Conference
{
    /// <summary>
    /// Interaction logic for ConferenceWebScheduleView.xaml
    /// </summary>
    public partial class ConferenceWebScheduleView : UserControl
    {
        //in minutes
        private const int minDuration = 0;

        //in minutes
        private const int maxDuration = 60 * 24;

        /// <summary>
        /// InitializeComponent must run first, because the steps after it use the named pickers and
        /// text boxes it creates.
        /// </summary>
        public ConferenceWebScheduleView()
        {
            InitializeComponent();
            SetCulture();
            this.datePickerStart.DropDownOpened += new RoutedEventHandler(datePickerStart_DropDownOpened);
            this.txtConfName.SetValue(StyleManager.ThemeProperty, StyleManager.ApplicationTheme);
            this.txtConfDescription.SetValue(StyleManager.ThemeProperty, StyleManager.ApplicationTheme);
            this.txtDuration.SetValue(StyleManager.ThemeProperty, StyleManager.ApplicationTheme);
            BindToViewModel();
        }

        /// <summary>
        /// Resetting on every open keeps the lower bound at the current moment, so earlier dates
        /// can't be picked.
        /// </summary>
        private void datePickerStart_DropDownOpened(object sender, RoutedEventArgs e)
        {
            RadDateTimePicker picker = sender as RadDateTimePicker;
            picker.DisplayDateStart = DateTime.Now;
            picker.SelectableDateStart = picker.DisplayDateStart;
        }
        /// <summary>
        /// Culture is applied only when a two-letter culture code is set. Any failure is logged,
        /// and the pickers keep their default culture.
        /// </summary>
        private void SetCulture()
        {
            try
            {
                if (!String.IsNullOrEmpty(App.CurrentTwoLetterISOCulture))
                {
                    this.timePickerStart.Culture = App.CurrentCulture;
                    this.datePickerStart.Culture = App.CurrentCulture;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred when trying to initialize culture in conference web schedule view");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Returns -1 for text that doesn't parse, such as "abc" or an empty string, and the
        /// duration check then rejects that as below minDuration.
        /// </summary>
        int GetInt(string p)
        {
            int i;
            bool bResult = Int32.TryParse(p, out i);
            if (!bResult) return -1;
            return i;
        }

        /// <summary>
        /// Checks name, description, start date and time, then duration. It stops at the first
        /// failure after showing that failure's localized message over the main window, and returns
        /// true only if every check passes.
        /// </summary>
        bool _ValidateData()
        {
            if (String.IsNullOrEmpty(ConferenceWebScheduleVM.Instance.Name))
            {
                new MessageWindow(
                       this.TryFindResource("MainTitle").ToString(), this.TryFindResource("WebMeeting_Schedule_ErrorNoName").ToString(), Application.Current.MainWindow, false).Show();
                return false;
            }

            if (String.IsNullOrEmpty(ConferenceWebScheduleVM.Instance.Description))
            {
                new MessageWindow(
                       this.TryFindResource("MainTitle").ToString(), this.TryFindResource("WebMeeting_Schedule_ErrorNoDescription").ToString(), Application.Current.MainWindow, false).Show();
                return false;
            }

            if (!datePickerStart.SelectedValue.HasValue || !timePickerStart.SelectedValue.HasValue)
            {
                new MessageWindow(
                       this.TryFindResource("MainTitle").ToString(), this.TryFindResource("WebMeeting_Schedule_ErrorNoDates").ToString(), Application.Current.MainWindow, false).Show();
                return false;
            }

            // Duration is in minutes and comes from the view model as text.
            int duration = GetInt(ConferenceWebScheduleVM.Instance.Duration);

            // Accepts 0 through 1440 inclusive: "90" passes, while "1441" and unparsable "x"
            // (giving -1) fail.
            if (duration < minDuration || duration > maxDuration)
            {
                new MessageWindow(
                       this.TryFindResource("MainTitle").ToString(), this.TryFindResource("WebMeeting_ErrorInvalidDuration").ToString(), Application.Current.MainWindow, false).Show();
                return false;
            }
           
            return true;

        }

        /// <summary>
        /// Every instance of this view binds to the same singleton, so entered values persist
        /// across navigation between steps.
        /// </summary>
        void BindToViewModel()
        {
            this.DataContext = ConferenceWebScheduleVM.Instance;
        }

        /// <summary>
        /// The next step is shown only after validation passes; otherwise the user stays here with
        /// the error message open.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if(_ValidateData())
             Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.WebScheduleAdvancedSettings));
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            Biz.Instance.OnControlInViewChanged(new ControlInViewEventArgs(ControlInView.ConferencesMain));
        }
    }
}
