/*
 * Bindable summary of one web meeting, made of start time, title, duration text and key, that
 * raises a change notification whenever any of its properties is set.
 */
using System; 


using _soldeLin.Interfaces;
using _soldeLin.Model;

namespace _soldeLin.ViewModel
{
	public class WebMeetingInfo : BaseNotifyPropertyChanged, IWebMeetingInfo
	{
		public WebMeetingInfo()
		{
		}

		/// <summary>
		/// The DateTime start date becomes a DateTimeOffset on assignment; its offset follows the
		/// DateTime's Kind, local offset for Local or Unspecified and zero for Utc.
		/// </summary>
		public WebMeetingInfo(string duration, string title, DateTime startDate, string masterKey)
		{
			StartDate = startDate;
			Duration = duration;
			MeetingTitle = title;
			MasterKey = masterKey;
		}

		#region Properties

		private DateTimeOffset _startDate;
		public DateTimeOffset StartDate
		{
			get
			{
				return _startDate;
			}
			set
			{ 
				// Setters notify even when the new value equals the old one, so bound views
				// refresh on every assignment.
				_startDate = value;
				OnPropertyChanged("StartDate");
			}
		}

		private string _meetingTitle;
		public string MeetingTitle
		{
			get
			{
				return _meetingTitle;
			}
			set
			{
				_meetingTitle = value;
				OnPropertyChanged("MeetingTitle");
			}
		}

		private string _duration;
		public string Duration
		{
			get
			{
				return _duration;
			}
			set
			{
				_duration = value;
				OnPropertyChanged("Duration");
			}
		}

		private string _masterKey;
		public string MasterKey
		{
			get
			{
				return _masterKey;
			}
			set
			{ 
				_masterKey = value;
				OnPropertyChanged("MasterKey");
			}
		}

		#endregion

	}
}
