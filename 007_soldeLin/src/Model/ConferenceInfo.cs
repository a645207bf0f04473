/*
 * Bindable model of a conference: its name, description, start and end times kept as strings,
 * active, scheduled and private flags, PIN, schedule id and participant list. Every setter goes
 * through SetField. StartAt also uses SetField's boolean result to announce LocalStartedAt, the
 * only computed property, so views bound to the local time refresh together with the raw value.
 */
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace _soldeLin.Model
{
    public class ConferenceInfo : ViewModelBase
    {
        private int _id;
        private string _name;
        private string _description;
        private string _startsAt;
        private string _endsAt;
        private bool _isActive;
        private bool _isScheduled;
        private string _pinCode;
        private int _scheduleId;
        /// <summary>
        /// Created up front, so Participants is never null on a new instance. Its setter is
        /// private, so outside code changes the collection's members instead of replacing the
        /// collection.
        /// </summary>
        private ObservableCollection<PrivateConferenceParticipant> _participants = new ValueObservableCollection<PrivateConferenceParticipant>();
        private bool _isDetailsVisible;
        private bool _isPrivate;

        public ConferenceInfo()
        {
            // The details panel is shown by default, while every other flag starts false.
            _isDetailsVisible = true;
        }

        public int Id
        {
            get { return _id; }
            set { SetField(ref _id, value, () => Id); }
        }

        public string Name
        {
            get { return _name; }
            set { SetField(ref _name, value, () => Name); }
        }

        public string Description
        {
            get { return _description; }
            set { SetField(ref _description, value, () => Description); }
        }

        public string StartAt
        {
            get { return _startsAt; }
            set
            {
                // LocalStartedAt has no backing field, so its notification is raised here, and
                // only when StartAt actually changed.
                if (SetField(ref _startsAt, value, () => StartAt))
                {
                    OnPropertyChanged(() => LocalStartedAt);
                }
            }
        }

        public string LocalStartedAt
        {
            get 
            {
                // Convert.ToDateTime parses with the current culture. A null StartAt yields
                // DateTime.MinValue, and text that does not parse throws FormatException.
                // ToLocalTime treats an unspecified kind as UTC, while a string carrying an offset
                // is already parsed to local time and is not shifted again.
                var dt = Convert.ToDateTime(StartAt);
                return dt.ToLocalTime().ToString(CultureInfo.CurrentCulture); 
            }

        }

        public string EndAt
        {
            get { return _endsAt; }
            set { SetField(ref _endsAt, value, () => EndAt); }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { SetField(ref _isActive, value, () => IsActive); }
        }

        public bool IsScheduled
        {
            get { return _isScheduled; }
            set { SetField(ref _isScheduled, value, () => IsScheduled); }
        }

        public string PinCode
        {
            get { return _pinCode; }
            set { SetField(ref _pinCode, value, () => PinCode); }
        }

        public int ScheduleId
        {
            get { return _scheduleId; }
            set { SetField(ref _scheduleId, value, () => ScheduleId); }
        }

        public ObservableCollection<PrivateConferenceParticipant> Participants
        {
            get { return _participants; }
            private set { SetField(ref _participants, value, () => Participants); }
        }

        public bool IsDetailsVisible
        {
            get { return _isDetailsVisible; }
            set { SetField(ref _isDetailsVisible, value, () => IsDetailsVisible); }
        }

        public bool IsPrivate
        {
            get { return _isPrivate; }
            set { SetField(ref _isPrivate, value, () => IsPrivate); }
        }
    }
}
