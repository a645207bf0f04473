/*
 * Holds the editable state of one web meeting as a view model, raising change notifications
 * through ViewModelBase.SetField for each property. The constructor calls Clear, which fills in
 * the defaults for a new meeting and installs an empty document list. Each document in that list
 * is watched so that at most one is marked IsDefault, and ActiveDocument reads and writes that
 * default through the document's Hashname. A meeting counts as new while it has no master key, and
 * changing MasterKey also announces a change of IsNew.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;

namespace _soldeLin.ViewModel.WebMeeting
{
    public class WebMeeting : ViewModelBase, IWebMeeting
    {
        string _name;
        string _duration;
        string _description;
        string _masterKey;
        DateTimeOffset? _startDate;

        WebMeetingSharingType _currentSharingType;
        WebMeetingType _type;

        /// <summary>
        /// Starts as an empty list and, unlike Documents, is not reset by Clear.
        /// </summary>
        private IObservableList<IWebMeetingParticipantInfo> _confExplicitParticipants = new ObservableList<IWebMeetingParticipantInfo>();
        bool _needAccount = false;

        bool _organizerAudio = false;
        bool _organizerVideo = false;
        bool _organizerTextChat = false;

        bool _participantAudio = false;
        bool _participantVideo = false;
        bool _participantTextChat = false;

        bool _participantHost = false;
        bool _participantController = false;

        IItemObservableList<IDocument> _documents;
        string _openLinkUrl;

        public WebMeeting()
        {
            Clear();
        }

        public IItemObservableList<IDocument> Documents
        {
            get { return _documents; }
            set
            {
                // Assigning the same list again does nothing, so the handler is never attached
                // twice to one list.
                if (_documents != value)
                {
                    // Detaching from the old list first stops edits in a discarded list from
                    // changing defaults here.
                    if (_documents != null)
                        _documents.ItemPropertyChanged -= _documents_ItemPropertyChanged;

                    SetField(ref _documents, value, () => Documents);

                    // A null list is allowed. No handler is attached then, and ActiveDocument
                    // reads as empty.
                    if (_documents != null)
                        _documents.ItemPropertyChanged += _documents_ItemPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Keeps at most one default document. When an item becomes the default, every other
        /// item flagged IsDefault is reset. The handler is detached while doing so, because
        /// resetting IsDefault raises ItemPropertyChanged again and would re-enter this method.
        /// </summary>
        void _documents_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var changed = sender as IDocument;
            if (e.PropertyName != "IsDefault" || changed == null || !changed.IsDefault)
                return;

            _documents.ItemPropertyChanged -= _documents_ItemPropertyChanged;

            // The other defaults are copied into a list before they are reset, so the collection
            // is not being enumerated while its items change.
            var otherDefaults = Documents.Where(x => x != sender && x.IsDefault).ToList();
            foreach (var item in otherDefaults)
                item.IsDefault = false;

            _documents.ItemPropertyChanged += _documents_ItemPropertyChanged;
        }

        public IObservableList<IWebMeetingParticipantInfo> ExplicitConferenceParticipants
        {
            get { return _confExplicitParticipants; }
            set
            {
                SetField(ref _confExplicitParticipants,
                         value,
                         () => ExplicitConferenceParticipants);
            }
        }

        public DateTimeOffset? StartDate
        {
            get { return _startDate; }
            set { SetField(ref _startDate, value, () => StartDate); }
        }

        public string Name
        {
            get { return _name; }
            set { SetField(ref _name, value, () => Name); }
        }

        public WebMeetingType Type
        {
            get { return _type; }
            set { SetField(ref _type, value, () => Type); }
        }

        public string ActiveDocument
        {
            // Returns the Hashname of the first document marked IsDefault, or an empty string when
            // there is no list or no default.
            get 
            {
                if (Documents == null)
                    return string.Empty;

                var doc = Documents.FirstOrDefault(x => x.IsDefault);
                if (doc != null)
                    return doc.Hashname;

                return string.Empty;
            }
            // Setting a value marks the document with a matching Hashname as default, and the item
            // handler then clears the flag on every other document. An empty value or an unknown
            // hashname leaves the flags as they are, so this setter cannot clear the default. No
            // change notification is raised for ActiveDocument itself.
            set 
            {
                if (Documents == null || string.IsNullOrEmpty(value))
                    return;

                var doc = Documents.FirstOrDefault(x => (x.Hashname == value));
                if (doc != null)
                    doc.IsDefault = true;
            }
        }

        public string MasterKey
        {
            get { return _masterKey; }
            set
            {
                // IsNew has no field of its own, so its notification is raised here, and only when
                // SetField reports that the key actually changed.
                if (SetField(ref _masterKey, value, () => MasterKey))
                    OnPropertyChanged(() => IsNew);
            }
        }

        public bool IsNew
        {
            // Both null and empty keys count as new; Clear sets the key to empty.
            get { return string.IsNullOrEmpty(MasterKey); }
        }

        public string Duration
        {
            get { return _duration; }
            set { SetField(ref _duration, value, () => Duration); }
        }

        public string Description
        {
            get { return _description; }
            set { SetField(ref _description, value, () => Description); }
        }

        public WebMeetingSharingType CurrentSharingType
        {
            get { return _currentSharingType; }
            set { SetField(ref _currentSharingType, value, () => CurrentSharingType); }
        }

        public bool NeedAccount
        {
            get { return _needAccount; }
            set { SetField(ref _needAccount, value, () => NeedAccount); }
        }

        public bool OrganizerAudio
        {
            get { return _organizerAudio; }
            set { SetField(ref _organizerAudio, value, () => OrganizerAudio); }
        }

        public bool OrganizerVideo
        {
            get { return _organizerVideo; }
            set { SetField(ref _organizerVideo, value, () => OrganizerVideo); }
        }

        public bool OrganizerTextChat
        {
            get { return _organizerTextChat; }
            set { SetField(ref _organizerTextChat, value, () => OrganizerTextChat); }
        }

        public bool ParticipantAudio
        {
            get { return _participantAudio; }
            set { SetField(ref _participantAudio, value, () => ParticipantAudio); }
        }

        public bool ParticipantVideo
        {
            get { return _participantVideo; }
            set { SetField(ref _participantVideo, value, () => ParticipantVideo); }
        }

        public bool ParticipantTextChat
        {
            get { return _participantTextChat; }
            set { SetField(ref _participantTextChat, value, () => ParticipantTextChat); }
        }

        public bool ParticipantHost
        {
            get { return _participantHost; }
            set { SetField(ref _participantHost, value, () => ParticipantHost); }
        }

        public bool ParticipantController
        {
            get { return _participantController; }
            set { SetField(ref _participantController, value, () => ParticipantController); }
        }

        public string OpenLinkUrl
        {
            get { return _openLinkUrl; }
            set { SetField(ref _openLinkUrl, value, () => OpenLinkUrl); }
        }

        /// <summary>
        /// Resets every setting to its new-meeting default, except the participant list. StartDate
        /// becomes fifteen minutes from the current local time, so 10:00 gives 10:15, and Duration
        /// is the string '60'.
        /// </summary>
        public void Clear()
        {
            StartDate = DateTimeOffset.Now.AddMinutes(15);

            Name = "";
            // The setter ignores an empty value, so this line does nothing. The old default goes
            // away only because the document list is replaced at the end.
            ActiveDocument = string.Empty;
            Duration = "60";
            Description = "";
            MasterKey = string.Empty;
            Type = WebMeetingType.WebRTC;
            CurrentSharingType = WebMeetingSharingType.None;

            NeedAccount = false;

            OrganizerAudio = true;
            OrganizerVideo = true;
            OrganizerTextChat = true;

            ParticipantAudio = true;
            ParticipantController = false;
            ParticipantTextChat = true;
            ParticipantHost = false;
            ParticipantVideo = true;

            // The list is replaced last, through the property, so the item handler moves from the
            // old list to the new empty one.
            Documents = new ItemObservableList<IDocument>();
        }
    }
}
