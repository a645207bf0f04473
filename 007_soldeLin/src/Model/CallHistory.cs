/*
 * Wraps one call-history record from the phone service for display. The constructor picks the
 * other party's number from the record, looks it up in the phone book, and keeps either the
 * contact's name or the bare number as the display name. Read-only properties then pass record
 * fields through or read the matched contact's numbers, returning null or empty when no contact
 * matched. The XAML helpers build a combined number line, a colour, a duration shown only for
 * outgoing and received calls, and a tooltip that formats the start time relative to today.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Linq;
using System.ComponentModel;
using _soldeLin.ViewModel;
using _soldeLin.Interfaces;

namespace _soldeLin.Model
{
	public class CallHistory : BaseNotifyPropertyChanged
	{
		public PhoneBookContact Contact { get; private set; }

		private readonly string _number;
		private readonly bool _unknownContact;
		private readonly string _displayName;
		private DateTime _startTimeUTC;

		#region Constructor

		public CallHistory(MyPhone.Notifications.CallHistoryRecord callRecord)
		{
            _callHistoryRecord = callRecord;

			// Which record field holds the other party depends on the call's direction and on
			// whether LastCallerId equals the literal "MakeCall". For any call type other than the
			// three handled here, _number stays null, no lookup runs and DisplayName stays null.
			switch (callRecord.CallType) 
			{
				case MyPhone.Notifications.CallHistoryType.Outgoing:
					{
						_number = (callRecord.LastCallerId == "MakeCall") ? callRecord.LastDialedNumber : callRecord.DialedNumber;
					}
                    break;

                case MyPhone.Notifications.CallHistoryType.Missed:
				case MyPhone.Notifications.CallHistoryType.Received:
					{
						_number = (callRecord.LastCallerId == "MakeCall") ? callRecord.CallerId : callRecord.LastCallerId;
					}
                    break;
			}

			// A match sets Contact and uses its full name or company. No match flags the record as
			// unknown and shows the number itself, which GetCallHistoryNumber relies on to avoid
			// printing the number twice.
			if (!string.IsNullOrEmpty(_number))
			{
				Contact = PhoneBookContactVM.Instance.FetchBestContactByNumber(_number);
				if(Contact!=null)
				{
					_displayName = Contact.FullNameOrCompany;
				}
				else
				{
					_unknownContact = true;
					_displayName = _number;
				}
			}

			// Stored only through the write-only StartTimeUTC setter; the tooltip reads the field
			// back and converts it to local time.
			StartTimeUTC = (DateTime) callRecord.StartTime;
		}
		#endregion

		#region Exposed Properties

		public string CompanyName
		{
			get
			{
				return Contact == null ? string.Empty : Contact.CompanyName;
			}
		}

        public System.Windows.Visibility CompanyVisibility
        {
		    get
		    {
			    return string.IsNullOrEmpty(CompanyName) ? Visibility.Collapsed : Visibility.Visible;
		    }
        }

        public System.Windows.Visibility DisplayNameVisibility
        {
            get
            {
                // This follows the display name, so it is shown whenever a name exists.
                return string.IsNullOrEmpty(DisplayName) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

		public bool UnknownContact
		{
			get { return _unknownContact; }
		}

		/// <summary>
		/// The numbered contact fields map in order, ContactData0 to ContactData4, onto these five
		/// numbers; each returns null when no contact matched.
		/// </summary>
		public string Mobile2Number
		{
			get { return Contact == null ? null : Contact.ContactData0; }
		}

		public string HomeNumber
		{
			get { return Contact == null ? null : Contact.ContactData1; }
		}

		public string Home2Number
		{
			get { return Contact == null ? null : Contact.ContactData2; }
		}

		public string BusinessNumber
		{
			get { return Contact == null ? null : Contact.ContactData3; }
		}
		
		public string Business2Number
		{
			get { return Contact == null ? null : Contact.ContactData4; }
		}

        public string CallerDisplayName
        {
            get
            {
                return _callHistoryRecord.CallerDisplayName;
            }
        }

        public string CallerID
        {
            get
            {
                return _callHistoryRecord.CallerId;
            }
        }

        public string OtherPartyNumber
        {
            get
            {
                return _number;
            }
        }

		public string ExtensionNumber
		{
			get { return Contact == null ? null : Contact.ExtensionNumber; }
		}

		public string MobileNumber
		{
			get { return Contact == null ? null : Contact.Number; }
		}

		public string DisplayName
		{
			get
			{
				return _displayName;
			}
		}

		//from BRIVOLIA API
		public _soldeLin.Helpers.CallHistoryType CallType
		{
			get
			{
                // Converts between the two enums by underlying value, so the Helpers enum must
                // keep the same numbering as the record's enum.
                return (_soldeLin.Helpers.CallHistoryType)_callHistoryRecord.CallType;
			}
		}

		//from BRIVOLIA API
		public string DialledNumber
		{
			get { return _callHistoryRecord.DialedNumber; }
		}

		//from BRIVOLIA API
		public string DnOwner
		{
			get { return _callHistoryRecord.DnOwner; }
		}

		//from BRIVOLIA API
		public string Duration
		{
			get { return _callHistoryRecord.Duration; }
		}

		//from BRIVOLIA API
		public string GroupName
		{
			get { return _callHistoryRecord.GroupName; }
		}

		//from BRIVOLIA API
		public string GroupNumber
		{
			get { return _callHistoryRecord.GroupNo; }
		}

		//from BRIVOLIA API
		public int IDMP
		{
            get { return (int)_callHistoryRecord.idmp; }
		}

		//from BRIVOLIA API
		public bool IsAnswered
		{
            get { return (bool)_callHistoryRecord.IsAnswered; }
		}

		//from BRIVOLIA API
		public string LastCallerId
		{
			get { return _callHistoryRecord.LastCallerId; }
		}

		//from BRIVOLIA API
		public string LastDialledNumber
		{
			get { return _callHistoryRecord.LastDialedNumber; }
		}

		public DateTime StartTimeUTC
		{
			set { _startTimeUTC = value; }
		}

        private readonly MyPhone.Notifications.CallHistoryRecord _callHistoryRecord;
         
		#endregion

		#region Other Properties for XAML

		public string DurationString
		{
			get
			{
                // Only outgoing and received calls show a duration, and a duration of exactly
                // "00:00:00" is hidden, which in turn collapses DurationVisibility.
                if (CallType == _soldeLin.Helpers.CallHistoryType.Outgoing || CallType == _soldeLin.Helpers.CallHistoryType.Receieved)
					return Duration != "00:00:00" ? Duration : string.Empty;
				return string.Empty;
			}
		}

        public System.Windows.Visibility DurationVisibility
        {
            get
            {
                return string.IsNullOrEmpty(DurationString) ? Visibility.Collapsed : Visibility.Visible;              
            }
        }

		private string GetCallHistoryNumber()
		{
			try
			{
                // Example: an outgoing call with DisplayName "Ann" and number "201" gives "Ann
                // 201". For an unknown contact both values equal "201", so the number is shown
                // once.
                if (CallType == _soldeLin.Helpers.CallHistoryType.Outgoing || string.IsNullOrEmpty(GroupNumber))
					return DisplayName == OtherPartyNumber ? DisplayName : (DisplayName + " " + OtherPartyNumber).Trim();

				string number = OtherPartyNumber;

				// Example: an inbound call through a group with number "201", GroupNumber "800"
				// and GroupName "Sales" gives "201 -> 800 (Sales)". Without a group name, the
				// first name of a local extension whose Number matches the group number is
				// appended, if one exists.
				if(!string.IsNullOrEmpty(GroupName))
				{
					number += " -> " + GroupNumber + " (" + GroupName + ")";
					return number.Trim();
				}

				number += " -> " + GroupNumber;

				var match = UserPresenceInfoVM.Instance.AllLocalExtensions.FirstOrDefault(x => x.Number == GroupNumber);
				if (match != null)
					number += " (" + match.FirstName + ")";

				return number.Trim();
			}
			catch (Exception ex)
			{
				// Any failure, including the extension lookup, is logged and leaves the display
				// number empty instead of propagating out of the property getter.
				Log.Error("Error occurred when trying to get call history number");
				Log.Exception(ex);
			}
			return String.Empty; 
		}

		public string DisplayNumber
		{
			get { return GetCallHistoryNumber(); }
		}

		public SolidColorBrush CallColor
		{
			get
			{
                switch (CallType)
                {
                    case _soldeLin.Helpers.CallHistoryType.Missed: return MainGlobalOperationsVM.Instance.MissedCallsBrush;
                    default: return MainGlobalOperationsVM.Instance.AlternateTextColorBrush;
                }
			}
		}

		public string CallHistoryToolTip
		{
			get { return GetCallHistoryToolTip(); }
		}

		#endregion

		#region Calling Details

		public static string SmartFormatDateTime(DateTime d)
		{
			// Converts the UTC value to local time before comparing it with local now, so the
			// "today" test uses the user's calendar day.
			DateTime localDate = d.ToLocalTime();
			DateTime now = DateTime.Now;
			string result;

			if (localDate.Year == now.Year && localDate.Month == now.Month && localDate.Day == now.Day)
				result = GetTimeString(localDate);
			else if ((now - localDate).Days <= 7)
			{
				// TimeSpan.Days truncates, so anything less than eight full days old lands here,
				// shown as the first three letters of the culture's day name, for example "Tue
				// 14:05". Older calls get the culture's short date plus the time.
				result = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(int)localDate.DayOfWeek].Substring(0, 3) + " " + GetTimeString(localDate);
			}
			else
				result = localDate.ToString("d", System.Threading.Thread.CurrentThread.CurrentCulture) + " " + GetTimeString(localDate);
			return result;
		}

		private static string GetTimeString(DateTime dt)
		{
			return dt.ToShortTimeString();
		}

		private string GetCallHistoryToolTip()
		{
			string callResult = string.Empty;
			string duration = string.Empty;

			// Builds "<result> <start time> [duration]", with the result text taken from
			// application resources. Missed calls never get a duration, and a zero duration is
			// dropped.
			switch(CallType)
			{
                case _soldeLin.Helpers.CallHistoryType.Missed:
					callResult = Application.Current.TryFindResource("MissedCall").ToString();
					break;

                case _soldeLin.Helpers.CallHistoryType.Outgoing:
					callResult = Application.Current.TryFindResource("OutboundCall").ToString();
					if (Duration != "00:00:00") duration = Duration;
					break;

                case _soldeLin.Helpers.CallHistoryType.Receieved:
					callResult = Application.Current.TryFindResource("ReceivedCall").ToString();
					if (Duration != "00:00:00") duration = Duration;
					break;
			}

			var startTimeString = SmartFormatDateTime(_startTimeUTC);

			var result = callResult + " " + startTimeString;
			return result + ((string.IsNullOrEmpty(duration)) ? string.Empty : " " + duration);
		}
		#endregion
	}
}
