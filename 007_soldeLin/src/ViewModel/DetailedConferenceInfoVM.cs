/*
 * Holds the data for one conference being viewed or edited: its schedule, participant rights,
 * video bandwidth, chosen MCU and participant list, plus the JSON-mapped MCU and video settings
 * types it draws on. Each setter of DetailedConferenceInfoVM stores the value and then raises
 * OnPropertyChanged with the property's name, even when the value is unchanged, so bound views
 * refresh. VideoConferenceSettings is filled from JSON by Newtonsoft, and GetDefaultMcu picks an
 * Mcu from the current user's profile held by DialPadOperationsVM.Instance. Clone makes a copy
 * whose Participants list is a separate collection that holds the same participant objects.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using _soldeLin.Helpers;
using _soldeLin.Interfaces;
using _soldeLin.Views.Conference;
using MyPhone.Notifications;
using DateTime = System.DateTime;
using Newtonsoft.Json;

namespace _soldeLin.ViewModel
{
	/// <summary>
	/// A speed paired with a display name; default(Bandwidth) has Speed 0 and a null Name.
	/// </summary>
	public struct Bandwidth
	{
		public Bandwidth(int speed, string name)
			: this()
		{
			Speed = speed;
			Name = name;
		}	

		public int Speed { get; private set; }
		public string Name { get; private set; }
	}

	public class Mcu
	{
		[JsonProperty("fqdn")]
		public string Fqdn { get; set; }

		[JsonProperty("ipaddress")]
		public string IpAddress { get; set; }

		[JsonProperty("port")]
		public ushort Port { get; set; }

		[JsonProperty("friendlyname")]
		public string FriendlyName { get; set; }

		[JsonProperty("latitude")]
		public double? Latitude { get; set; }

		[JsonProperty("longitude")]
		public double? Longitude { get; set; }
		
		[JsonProperty("country")]
		public string Country { get; set; }

		[JsonProperty("countryname")]
		public string CountryName { get; set; }

		[JsonProperty("cityname")]
		public string CityName { get; set; }
		
		[JsonProperty("default")]
		public bool Default { get; set; }

		/// <summary>
		/// Builds a display label, preferring FriendlyName, then "City, Location", where the
		/// location is CountryName, or Country when CountryName is empty. For example, no friendly
		/// name, CityName "Oslo", empty CountryName and Country "NO" gives "Oslo, NO". With no city
		/// it returns the location alone, which may be empty or null.
		/// </summary>
		public override string ToString()
		{
			if (!string.IsNullOrEmpty(FriendlyName))
			{
				return FriendlyName;
			}
			//Otherwise use cityName

			string location = CountryName;
			if (string.IsNullOrEmpty(location))
			{
				location = Country;
			}
			if (string.IsNullOrEmpty(CityName))
			{
				return location;
			}
			string result = CityName;
			if (!string.IsNullOrEmpty(location))
			{
				result += ", " + location;
			}
			return result;
		}

		/// <summary>
		/// Two MCUs are equal when their Fqdn strings match, whatever their other fields, so
		/// lookups and collections treat entries with the same Fqdn as one server.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as Mcu;
			return other != null && other.Fqdn == Fqdn;
		}

		/// <summary>
		/// Hashes the same field Equals compares, keeping equal objects in the same hash bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return Fqdn.GetHashCode();
		}
	}

	public class VideoConferenceSettings
	{
		[JsonProperty("bitrate_default")]
		public int DefaultBitrate { get; set; }

		[JsonProperty("bitrate_data_default")]
		public int DefaultDataBitrate { get; set; }

		[JsonProperty("bitrate")]
		public int[] Bitrates { get; set; } = new int[0];

		[JsonProperty("video_format")]
		public string[] VideoFormats { get; set; }

		[JsonProperty("video_format_default")]
		public string DefaultVideoFormat { get; set; }

		[JsonProperty("version")]
		public string Version { get; set; }

		/// <summary>
		/// Has no JsonProperty name, and nothing in this file fills it; it stays empty until other
		/// code sets it.
		/// </summary>
		public Bandwidth[] BitratesWithNames { get; set; } = new Bandwidth[0];

		/// <summary>
		/// Ignores this instance and reads the settings of the current user profile instead. It
		/// first looks for the MCU whose Fqdn equals WebMeetingBestMCU, then for one flagged
		/// Default, then takes the first in the list. It returns null only when Mcus is empty.
		/// </summary>
		public Mcu GetDefaultMcu()
		{
			var settings = DialPadOperationsVM.Instance.CurrentUserProfileInfo.VideoConferenceSettings;
			// The Fqdn comparison is ordinal and case-sensitive, so a best-MCU value differing
			// only in case falls through to the Default search.
			Mcu mcu = settings.Mcus.FirstOrDefault(m => m.Fqdn == DialPadOperationsVM.Instance.CurrentUserProfileInfo.SystemParameters.WebMeetingBestMCU);
			if (mcu == null)
			{
				mcu = settings.Mcus.FirstOrDefault(m => m.Default) ?? settings.Mcus.FirstOrDefault();
			}
			return mcu;
		}

		[JsonProperty("mcus")]
		public Mcu[] Mcus { get; set; } = new Mcu[0];
	}

    public class DetailedConferenceInfoVM : BaseNotifyPropertyChanged
	{
	    private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set
            {
                _isNew = value;
                OnPropertyChanged("IsNew");
            }
        }

	    private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

	    private int _scheduleId;
        public int ScheduleId
        {
            get { return _scheduleId; }
            set
            {
                _scheduleId = value;
                OnPropertyChanged("ScheduleId");
            }
        }

	    private string _organizerEmail;
        public string OrganizerEmail
        {
            get { return _organizerEmail; }
            set
            {
                _organizerEmail = value;
                OnPropertyChanged("OrganizerEmail");
            }
        }
        
	    private string _pinCode;
        public string PinCode
        {
            get { return _pinCode; }
            set
            {
                _pinCode = value;
                OnPropertyChanged("PinCode");
            }
        }

	    private bool _videoConference;
        public bool VideoConference
        {
            get { return _videoConference; }
            set
            {
                _videoConference = value;
                OnPropertyChanged("VideoConference");
            }
        }

	    private string _nameOfConference;
        public string NameOfConference
        {
            get { return _nameOfConference; }
            set
            {
                _nameOfConference = value;
                OnPropertyChanged("NameOfConference");
            }
        }

	    private string _descriptionOfConference;
        public string DescriptionOfConference
        {
            get { return _descriptionOfConference; }
            set
            {
                _descriptionOfConference = value;
                OnPropertyChanged("DescriptionOfConference");
            }
        }

		/// <summary>
		/// Set when the object is built: one made at 10:00 starts at 10:20 and, with the default
		/// Duration, ends at 10:50.
		/// </summary>
		private DateTime _scheduleDateTime = DateTime.Now.AddMinutes(20);
		public DateTime StartDate
		{
			get { return _scheduleDateTime; }
			set
			{
				_scheduleDateTime = value;
				OnPropertyChanged("StartDate");
			}
		}

		/// <summary>
		/// Shared starting length for new conferences; the instance field copies it, so changing
		/// Duration leaves this value alone.
		/// </summary>
		public static readonly TimeSpan DefaultDuration = TimeSpan.FromMinutes(30);
		private TimeSpan _duration = DefaultDuration;
		public TimeSpan Duration
		{
			get { return _duration; }
			set
			{
				_duration = value;
				OnPropertyChanged("Duration");
			}
		}

	    private bool _enableAnnouncements;
        public bool EnableAnnouncements
        {
            get { return _enableAnnouncements; }
            set
            {
                _enableAnnouncements = value;
                OnPropertyChanged("EnableAnnouncements");
            }
        }

	    private VideoConferenceProfileType _videoConferenceProfileType;
        public VideoConferenceProfileType VideoConferenceProfileType
        {
            get { return _videoConferenceProfileType; }
            set
            {
                _videoConferenceProfileType = value;
                OnPropertyChanged("VideoConferenceProfileType");
            }
        }		
		
		/// <summary>
		/// The participant rights from here down to EveryoneIsAnOrganizer start enabled, while
		/// OrganizerConnectsFirst and HideNames start disabled.
		/// </summary>
		private bool _participantRightsAudio = true;
		public bool ParticipantRightsAudio
		{
			get { return _participantRightsAudio; }
			set
			{
				_participantRightsAudio = value;
				OnPropertyChanged("ParticipantRightsAudio");
			}
		}

		private bool _participantRightsVideo = true;
		public bool ParticipantRightsVideo
		{
			get { return _participantRightsVideo; }
			set
			{
				_participantRightsVideo = value;
				OnPropertyChanged("ParticipantRightsVideo");
			}
		}   
		
		private bool _participantRightsChat = true;
		public bool ParticipantRightsChat
		{
			get { return _participantRightsChat; }
			set
			{
				_participantRightsChat = value;
				OnPropertyChanged("ParticipantRightsChat");
			}
		}

		private bool _allowParticipantControl = true;
		public bool AllowParticipantControl
		{
			get { return _allowParticipantControl; }
			set
			{
				_allowParticipantControl = value;
				OnPropertyChanged("AllowParticipantControl");
			}
		}

		private bool _everyoneIsAnOrganizer = true;
		public bool EveryoneIsAnOrganizer
		{
			get { return _everyoneIsAnOrganizer; }
			set
			{
				_everyoneIsAnOrganizer = value;
				OnPropertyChanged("EveryoneIsAnOrganizer");
			}
		}

		private bool _organizerConnectsFirst;
		public bool OrganizerConnectsFirst
		{
			get { return _organizerConnectsFirst; }
			set
			{
				_organizerConnectsFirst = value;
				OnPropertyChanged("OrganizerConnectsFirst");
			}
		}   
		
		private bool _hideNames;
		public bool HideNames
		{
			get { return _hideNames; }
			set
			{
				_hideNames = value;
				OnPropertyChanged("HideNames");
			}
		}

		/// <summary>
		/// A struct, so reading or assigning it copies Speed and Name together.
		/// </summary>
		private Bandwidth _videoBandwidth;
		public Bandwidth VideoBandwidth
		{
			get { return _videoBandwidth; }
			set
			{
				_videoBandwidth = value;
				OnPropertyChanged("VideoBandwidth");
			}
		}

		private int _screenSharingBandwidth;
		public int ScreenSharingBandwidth
		{
			get { return _screenSharingBandwidth; }
			set
			{
				_screenSharingBandwidth = value;
				OnPropertyChanged("ScreenSharingBandwidth");
			}
		}

		private Mcu _mcu;
		public Mcu Mcu
		{
			get { return _mcu; }
			set
			{
				_mcu = value;
				OnPropertyChanged("Mcu");
			}
		}	

		private string _moderators;
		public string Moderators
		{
			get { return _moderators; }
			set
			{
				_moderators = value;
				OnPropertyChanged("Moderators");
			}
		}

		private string _emailBody;
		public string EmailBody
		{
			get { return _emailBody; }
			set
			{
				_emailBody = value;
				OnPropertyChanged("EmailBody");
			}
		}

		private string _mainDidNumber;
		public string MainDidNumber
		{
			get { return _mainDidNumber; }
			set
			{
				_mainDidNumber = value;
				OnPropertyChanged("MainDidNumber");
			}
		}
		/// <summary>
		/// A plain auto-property: unlike the others it raises no change notification, so bound
		/// views are not told when it changes.
		/// </summary>
		public WebMeetingState WebMeetingState { get; set; }

		/// <summary>
		/// The private setter lets Clone swap the collection out briefly; other code can only
		/// change its contents.
		/// </summary>
		public ObservableCollection<SimpleConferenceParticipantVM> Participants { get; private set; } = new ObservableCollection<SimpleConferenceParticipantVM>();

		/// <summary>
		/// Returns a copy that shares the participant objects and the Mcu instance but has its own
		/// collection.
		/// </summary>
		public DetailedConferenceInfoVM Clone( )
		{			
			// Participants is detached while CloneHelper.Clone runs, so the helper sees null there
			// instead of this collection, and is restored right after.
			var participants = Participants;

			// No change notification is raised for this swap, so bindings keep their reference to
			// the original collection.
			Participants = null;

			var result = CloneHelper.Clone(this);

			Participants = participants;
						
			// Adding into result.Participants requires the clone to come back with a non-null
			// collection. Items are added one by one, so the copy holds the same objects as this
			// one.
			foreach (var participant in Participants)
			{
				result.Participants.Add(participant);
			}
			
			// Assigned after the clone so the copy refers to the same Mcu object, which keeps
			// Equals and lookups matching, and gets this struct value of VideoBandwidth.
			result.Mcu = Mcu;
			result.VideoBandwidth = VideoBandwidth;

			return result;
		}
	}
}
