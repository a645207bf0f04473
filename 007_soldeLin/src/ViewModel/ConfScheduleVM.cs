using System;
using System.Collections.ObjectModel;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using _soldeLin.Interfaces;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The audio conference being scheduled: its name, description, outside number, times and
    /// announcements, the contacts and e-mail addresses invited, and the scheduled conference it
    /// changes (ConfTemplate: id, moderators, PIN, e-mail text; empty for a new one).
    /// </summary>
    public class ConfScheduleVM : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// How the phone system writes the times of a conference.
        /// </summary>
        public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH\\:mm\\:ss";

        private static readonly ConfScheduleVM _instance = new ConfScheduleVM();

        private string _name;
        private string _description;
        private string _mainDidNumber;
        private DateTime _startDate;
        private DateTime _endDate;
        private bool _enableAnnouncements;

        private ConfScheduleVM()
        {
            Clear();
        }

        public static ConfScheduleVM Instance
        {
            get { return _instance; }
        }

        public RequestUpsertScheduledConference ConfTemplate { get; set; }

        public ObservableCollection<ConferenceParticipantInfo> PhoneBookConferenceParticipants { get; } = new ObservableCollection<ConferenceParticipantInfo>();

        public ObservableCollection<ConferenceParticipantInfo> PersonalAndCompanyParticipants { get; } = new ObservableCollection<ConferenceParticipantInfo>();

        public ObservableCollection<ConferenceParticipantInfo> EmailConferenceParticipants { get; } = new ObservableCollection<ConferenceParticipantInfo>();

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
        /// A new conference: nothing chosen, starting at the next full hour for an hour.
        /// </summary>
        public void Clear()
        {
            ConfTemplate = new RequestUpsertScheduledConference();
            Name = string.Empty;
            Description = string.Empty;
            MainDidNumber = string.Empty;
            var now = DateTime.Now;
            StartDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0).AddHours(1);
            EndDate = StartDate.AddHours(1);
            EnableAnnouncements = true;
            PhoneBookConferenceParticipants.Clear();
            PersonalAndCompanyParticipants.Clear();
            EmailConferenceParticipants.Clear();
        }
    }
}
