/*
 * Two WPF binding converters for the call views. One turns a conference participant status into a
 * label looked up by resource key in the application resources. The other turns a call history
 * type into a brush for colouring entries. Both convert one way only: ConvertBack returns null, so
 * neither supports writing back to the source.
 */
using MyPhone.Notifications;
using CallHistoryType = _soldeLin.Helpers.CallHistoryType;
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;
using _soldeLin.ViewModel;
using _soldeLin.Helpers;


namespace _soldeLin.Converters
{
	public class PrivateConferenceParticipantStatusConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null value, or a status with no case below, falls through to an empty string
			// instead of a label.
			if (value != null)
			{
				ConferenceParticipantStatus conferenceParticipantStatus = (ConferenceParticipantStatus)value;
				switch (conferenceParticipantStatus)
				{
					case ConferenceParticipantStatus.CONNECTED:
						// Each status maps to a resource key, so the label comes from whichever
						// resource dictionary is loaded; for example, a CONNECTED participant
						// shows the "Connected" resource.
						return Application.Current.TryFindResource("Connected").ToString();
					case ConferenceParticipantStatus.DISCONNECTED:
						return Application.Current.TryFindResource("DisConnected").ToString();
					case ConferenceParticipantStatus.FAILEDTOREACH:
						return Application.Current.TryFindResource("FailedToReach").ToString();
					case ConferenceParticipantStatus.HELDBYCONFERENCE:
						return Application.Current.TryFindResource("HeldByConference").ToString();
					case ConferenceParticipantStatus.HELDBYPARTICIPANT:
						return Application.Current.TryFindResource("HeldByParticipant").ToString();
					case ConferenceParticipantStatus.JOINING:
						return Application.Current.TryFindResource("Joining").ToString();
					case ConferenceParticipantStatus.MUTED:
						return Application.Current.TryFindResource("Muted").ToString();
				}
			}

			return string.Empty;
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}
	}

	public class CallHistoryTypeColorConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			CallHistoryType callHistoryType = (CallHistoryType)value;

			switch (callHistoryType)
			{
				// Only missed calls get their own colour. Outgoing calls, received calls and any
				// other value all share the same gray (156,156,156).
				case CallHistoryType.Missed:
					return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(37, 160, 218));
				case CallHistoryType.Outgoing:
					return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(156, 156, 156));
				case CallHistoryType.Receieved:
					return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(156, 156, 156));

				default:
					return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(156, 156, 156));
			}

		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}
	}
}
