using System;
using System.Collections.ObjectModel;
using _soldeLin.Interfaces;
using MyPhone.Notifications;
using DateTime = System.DateTime;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The conference being scheduled by the schedule wizard: its name, description, dial-in
    /// number, times and announcements; the extensions ticked in the phone book, the e-mail
    /// invitees, and the server's template (id, moderators, PIN, e-mail body) the booking is
    /// sent with.
    /// </summary>
    public class ConfScheduleVM : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Format of the conference times exchanged with the server (UTC).
        /// </summary>
        public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH\\:mm\\:ss";

        private static readonly ConfScheduleVM _instance = new ConfScheduleVM();

        private string _name;
        private string _description;
        private string _mainDidNumber;
        private DateTime _startDate;
        private DateTime _endDate;
        private bool _enableAnnouncements;
        private RequestUpsertScheduledConference _confTemplate;

        private ConfScheduleVM()
        {
            PhoneBookConferenceParticipants = new ObservableCollection<ConferenceParticipantInfo>();
            PersonalAndCompanyParticipants = new ObservableCollection<ConferenceParticipantInfo>();
            EmailConferenceParticipants = new ObservableCollection<ConferenceParticipantInfo>();
            Clear();
        }

        public static ConfScheduleVM Instance
        {
            get { return _instance; }
        }

        public ObservableCollection<ConferenceParticipantInfo> PhoneBookConferenceParticipants { get; private set; }

        public ObservableCollection<ConferenceParticipantInfo> PersonalAndCompanyParticipants { get; private set; }

        public ObservableCollection<ConferenceParticipantInfo> EmailConferenceParticipants { get; private set; }

        public string Name
        {
            get { return _name; }
            set { SetField(ref _name, value, "Name"); }
        }

        public string Description
        {
            get { return _description; }
            set { SetField(ref _description, value, "Description"); }
        }

        public string MainDidNumber
        {
            get { return _mainDidNumber; }
            set { SetField(ref _mainDidNumber, value, "MainDidNumber"); }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set { SetField(ref _startDate, value, "StartDate"); }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { SetField(ref _endDate, value, "EndDate"); }
        }

        public bool EnableAnnouncements
        {
            get { return _enableAnnouncements; }
            set { SetField(ref _enableAnnouncements, value, "EnableAnnouncements"); }
        }

        /// <summary>
        /// The server's schedule template; taking it also fills the dial-in number and the
        /// announcements setting it proposes.
        /// </summary>
        public RequestUpsertScheduledConference ConfTemplate
        {
            get { return _confTemplate; }
            set
            {
                _confTemplate = value ?? new RequestUpsertScheduledConference();
                MainDidNumber = _confTemplate.ExternalNumberOfConference;
                EnableAnnouncements = _confTemplate.DisableUserInteractions != true;
                OnPropertyChanged("ConfTemplate");
            }
        }

        /// <summary>
        /// Starts a new schedule: empty texts and lists, from the next full hour for the default
        /// conference length.
        /// </summary>
        public void Clear()
        {
            Name = string.Empty;
            Description = string.Empty;
            var now = DateTime.Now;
            StartDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0).AddHours(1);
            EndDate = StartDate + DetailedConferenceInfoVM.DefaultDuration;
            ConfTemplate = null;
            PhoneBookConferenceParticipants.Clear();
            PersonalAndCompanyParticipants.Clear();
            EmailConferenceParticipants.Clear();
        }
    }
}
