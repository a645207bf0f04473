/*
 * Holds process-wide singletons: a listener that re-raises the CurrentTimeZone change notification
 * when the system clock changes, and the shared web meeting instance that views bind to.
 */
using System; 

namespace _soldeLin.ViewModel.WebMeeting
{
	internal class TimeZoneListener : Helpers.Concurrent.ViewModelBase
	{
		public static readonly TimeZoneListener Instance = new TimeZoneListener();

		private TimeZoneListener()
		{
			Microsoft.Win32.SystemEvents.TimeChanged += new EventHandler(SystemEvents_TimeChanged);
		}

		void SystemEvents_TimeChanged(object sender, EventArgs e)
		{
			// Clearing the cached data makes TimeZoneInfo.Local re-read system settings, so
			// readers of CurrentTimeZone get the new zone.
			TimeZoneInfo.ClearCachedData();
			OnPropertyChanged("CurrentTimeZone");
		}

		public TimeZoneInfo CurrentTimeZone { get { return TimeZoneInfo.Local; } set { } }
	}

	public static class CurrentWebMeeting
	{
		public static readonly IWebMeeting Instance = new WebMeeting();
	}
}
