/*
 * Exposes conference actions as WPF commands and defines the bindable conference model they act
 * on. Each command property hands the command parameter, expected to be a ConferenceInfo, to the
 * matching ConferenceAPI method. ConferenceInfo keeps server-supplied values, including start and
 * end times as strings, and raises change notifications through SetField. It derives local-time
 * start values and an IsStarted flag from StartAt and the server clock offset, so setting StartAt
 * or IsActive also notifies these computed properties.
 */
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using _soldeLin.Model;

namespace _soldeLin.ViewModel
{
    public static class ConferenceCommands
    {
        public static ICommand EditScheduledConference
        {
            get
            {
                // A new DelegateCommand is built on every get. The "as" cast turns a parameter of
                // any other type into null, which is passed on unchanged.
                return new DelegateCommand(p => ConferenceAPI.EditScheduledConference(p as ConferenceInfo));
            }
        }

        public static ICommand DeleteConference
        {
            get
            {
                // The second argument is always false for this command.
                return new DelegateCommand(p => ConferenceAPI.DeleteConference(p as ConferenceInfo, false));
            }
        }

        public static ICommand StopConference
        {
            get
            {
                return new DelegateCommand(p => ConferenceAPI.StopConference(p as ConferenceInfo));
            }
        }

        public static ICommand AddParticipants
        {
            get
            {
                return new DelegateCommand(p => ConferenceAPI.AddParticipants(p as ConferenceInfo));
            }
        }

        public static ICommand StartConference
        {
            get
            {
                return new DelegateCommand(p => ConferenceAPI.StartConference(p as ConferenceInfo));
            }
        }

        public static ICommand JoinWebMeeting
        {
            get
            {
                // Unlike the other commands, this one casts directly. A parameter of another type
                // throws InvalidCastException, and a null parameter throws NullReferenceException
                // before ConferenceAPI is reached.
                return new DelegateCommand(p => ConferenceAPI.JoinWebMeeting(((ConferenceInfo)p).DetailedConferenceInfo));
            }
        }
    }

    public class ConferenceInfo : Helpers.Concurrent.ViewModelBase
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
        private bool _isDetailsVisible;
        /// <summary>
        /// Starts non-null, so bindings can enumerate participants before any are added.
        /// </summary>
        private ObservableCollection<PrivateConferenceParticipant> _participants = new Collections.ValueObservableCollection<PrivateConferenceParticipant>();
        private bool _isPrivate;
        private bool _isWebMeeting;

        public ConferenceInfo()
        {
            // Details are shown by default. IsActive can only force them visible again, never hide
            // them.
            _isDetailsVisible = true;
        }

        public DetailedConferenceInfoVM DetailedConferenceInfo 
        {
            get;
            set; 
        }

        public int Id 
        {
            get { return _id; }
            set { SetField(ref _id, value, () => Id); }
        }

        public string Name 
        {
            get { return _name; }
            set { SetField(ref _name, value , () => Name); }
        }

        public string Description
        {
            get { return _description; }
            set { SetField(ref _description, value, () => Description); }
        }

        public DateTime LocalStartAtDateTime
        {
            get
            {
                // Convert.ToDateTime parses with the current culture: a null StartAt yields
                // DateTime.MinValue and malformed text throws FormatException. A time without an
                // offset has Unspecified kind, which ToLocalTime treats as UTC.
                return Convert.ToDateTime(StartAt).ToLocalTime();
            }
        }

        public string StartAt
        {
            get { return _startsAt; }
            set 
            { 
                // SetField reports whether the value changed, so the derived properties are
                // re-announced only on a real change.
                if(SetField(ref _startsAt, value, () => StartAt))
                {
                    OnPropertyChanged("LocalStartedAt");
                    OnPropertyChanged("LocalStartAtDateTime");
                }
            }
        }

        public string LocalStartedAt
        {
            get
            {
                return Convert.ToDateTime(StartAt).ToLocalTime().ToString(CultureInfo.CurrentCulture);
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
            set 
            { 
                SetField(ref _isActive, value, () => IsActive);
                // Deactivating raises no IsStarted notification and leaves IsDetailsVisible as it
                // was.
                if(value)
                {
                    IsDetailsVisible = true;
                    OnPropertyChanged("IsStarted");
                }
            }
        }

        public bool IsStarted
        {
            get
            {
                // Without an authenticated channel the offset stays zero and the plain local clock
                // is used.
                var serverDelta = TimeSpan.Zero;
                if (App.Channel != null && App.Channel.IsAuthenticated)
                    serverDelta = App.Channel.ServerSynchronization.Delta;

                // Example: Delta is 5 seconds, the local start is 10:00:03 and the local clock
                // reads 09:59:59. The adjusted time is 10:00:04, which is past the start, so
                // IsStarted is true.
                return DateTime.Now.Add(serverDelta) >= LocalStartAtDateTime;
            }    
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
            // The setter is private, so callers change the participants only by editing this
            // collection.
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

        public bool IsWebMeeting
        {
            get { return _isWebMeeting; }
            // Passes the property name as a string, unlike the expression form used by the other
            // setters, so a rename must update this literal.
            set { SetField(ref _isWebMeeting, value, "IsWebMeeting"); }
        }
    }
}
