/*
 * Holds one inbound WebRTC rule as a bindable object: its Id, DID, call URL and enabled flag, each
 * written through ViewModelBase.SetField. WebRtcInboundRuleProcessor fills it from notifications,
 * and WebRtcInboundRuleList treats the first enabled rule as the default.
 */
#region

using System.Linq.Expressions;
using System.Windows;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.ViewModel;
using MyPhone.Notifications;

#endregion

namespace _soldeLin.MyPhoneClient.WebRtc
{
	public class WebRtcInboundRule : ViewModelBase
	{
		private int _id;
		private string _did;
		private string _callUrl;
		private bool _isEnabled;

		public int Id
		{
			get { return _id; }
			set { SetField(ref _id, value, () => Id); }
		}

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set { SetField(ref _isEnabled, value, () => IsEnabled); }
		}

		public string DID
		{
			get { return _did; }
			set { SetField(ref _did, value, () => DID); }
		}

		public string CallUrl
		{
			get { return _callUrl; }
			set { SetField(ref _callUrl, value, () => CallUrl); }
		}
	}
}
