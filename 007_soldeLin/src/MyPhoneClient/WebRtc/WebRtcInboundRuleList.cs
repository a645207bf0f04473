/*
 * Holds the inbound WebRTC rules and the quick meeting link, and exposes commands that share the
 * default rule's call URL by chat or clipboard or open the meeting link. Each command's
 * availability comes from state held here. The collection-changed handler recomputes
 * HasDefaultRule, and the chat status, fed by the Biz event or set directly, re-evaluates the chat
 * command. The default rule is the first enabled one, looked up on each read. Dispose detaches
 * from the Biz event subscribed in the constructor.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using Telerik.Windows.Controls;

#endregion

namespace _soldeLin.MyPhoneClient.WebRtc
{
	public class WebRtcInboundRuleList : _soldeLin.Helpers.Concurrent.ViewModelBase
	{
		private readonly ValueObservableCollection<WebRtcInboundRule> _items = new ValueObservableCollection<WebRtcInboundRule>();
		private DelegateCommand _sendWebRtcLinkViaChat;
		private DelegateCommand _copyWebRtcLinkToClipboard;
		private DelegateCommand _openQuickMeetingLink;
		/// <summary>
		/// Starting Offline keeps the chat command disabled until a status arrives.
		/// </summary>
		private ChatStatusType _chatStatus = ChatStatusType.Offline;
		private bool _hasDefaultRule;
		private string _quickMeetingLink = string.Empty;

		public WebRtcInboundRuleList()
		{
			// Sending needs both an enabled rule and a chat status other than offline; copying
			// needs only the rule; opening needs a non-empty link.
			_sendWebRtcLinkViaChat = new DelegateCommand(SendWebRtcLinkViaChat, x => HasDefaultRule && ChatStatus != ChatStatusType.Offline);
			_copyWebRtcLinkToClipboard = new DelegateCommand(CopyWebRtcLinkToClipboard, x => HasDefaultRule);
			_openQuickMeetingLink = new DelegateCommand(OpenQuickMeetingLink, x => !string.IsNullOrEmpty(QuickMeetingLink));
			_items.CollectionChanged += _items_CollectionChanged;
			Biz.Instance.ChatStatusChanged += Instance_ChatStatusChanged;
		}

		public ObservableCollection<WebRtcInboundRule> Items { get { return _items; } }

		public string QuickMeetingLink
		{
			get { return _quickMeetingLink; }
			set
			{
				// Only a real change re-evaluates the open command and raises the change
				// notification.
				if (_quickMeetingLink != value)
				{
					_quickMeetingLink = value;
					_openQuickMeetingLink.InvalidateCanExecute();
					OnPropertyChanged("QuickMeetingLink");
				}
			}
		}

		public bool HasDefaultRule
		{
			get { return _hasDefaultRule; }
			private set
			{
                if (SetField(ref _hasDefaultRule, value, () => HasDefaultRule))
				{
					_sendWebRtcLinkViaChat.InvalidateCanExecute();
					_copyWebRtcLinkToClipboard.InvalidateCanExecute();
				}
			}
		}

		public ChatStatusType ChatStatus
		{
			get { return _chatStatus; }
			set
			{
				if (SetField(ref _chatStatus, value, () => ChatStatus))
				{
					_sendWebRtcLinkViaChat.InvalidateCanExecute();
				}
			}
		}
		
		/// <summary>
		/// Computed on each read, so it has no backing field, and its change is announced from the
		/// collection handler.
		/// </summary>
		public WebRtcInboundRule DefaultRule { get { return Items.FirstOrDefault(x => x.IsEnabled); } }

		public ICommand SendWebRtcLinkViaChatCommand { get { return _sendWebRtcLinkViaChat; } }

		public ICommand CopyWebRtcLinkToClipboardCommand { get { return _copyWebRtcLinkToClipboard; } }

		public ICommand OpenQuickMeetingLinkCommand { get { return _openQuickMeetingLink; } }

		private void OpenQuickMeetingLink(object obj)
		{
			var link = QuickMeetingLink;
			Uri uri;
			// Only absolute http or https addresses are started; anything else, such as a relative
			// path or a file scheme, is logged and dropped.
			if (!Uri.TryCreate(link, UriKind.Absolute, out uri) ||
				(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
			{
				Log.Error("Quick meeting link is not a web address");
				return;
			}
			Process.Start(new ProcessStartInfo(link));
		}

		private void Instance_ChatStatusChanged(object sender, ChatStatusEventArgs e)
		{
			ChatStatus = e.ChatStatus;
		}

		/// <summary>
		/// Runs on add, remove and clear, and on an IsEnabled change of an existing item, which the
		/// collection raises as a Replace.
		/// </summary>
		private void _items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			HasDefaultRule = Items.Any(x => x.IsEnabled);
			OnPropertyChanged(() => DefaultRule);
		}

		private async void SendWebRtcLinkViaChat(object argument)
		{
			var defaultRule = DefaultRule;
			if (defaultRule != null)
			{
				// The message is the localized prompt, a space, then the call URL; a missing
				// resource leaves just the space and the URL.
				var msg = string.Format("{0} {1}", Application.Current.TryFindResource("ClickURLToMakeWebRtcCall"), defaultRule.CallUrl);
				// The argument may be one UserPresenceInfo or a sequence of them; any other
				// argument sends nothing.
				var upi = argument as UserPresenceInfo;
				if (upi != null)
				{
					await SendMessage(msg, new List<UserPresenceInfo> { upi });
				}
				else
				{
					var upis = argument as IEnumerable<UserPresenceInfo>;
					if (upis != null)
					{
						await SendMessage(msg, upis);
					}
				}
			}
		}

		private async Task SendMessage(string text, IEnumerable<UserPresenceInfo> participants)
		{
			try
			{
				var messages = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ChatMessages;
				// The current user is removed, so a list holding only oneself creates no chat.
				var otherParties = participants.Where(x => !ChatMessagesVM.IsMyUserPresence(x)).Select(x => ChatMessagesVM.BuildPartyFromNumber(x.ExtensionNumber, x.BridgeNumber));
				if (otherParties.Count() > 0)
				{
					var history = await messages.CreateChat(otherParties);
					await messages.SendMessage(history.Id, text);
				}
			}
			catch (Exception ex)
			{
				// Failures are logged here rather than passed back to the async void caller.
				Log.Exception(ex);
			}
		}

		private void CopyWebRtcLinkToClipboard(object argument)
		{
			var defaultRule = DefaultRule;
			if (defaultRule == null)
			{
				return;
			}
			ClipboardHelper.SetText(defaultRule.CallUrl);
		}

		public void Dispose()
		{
			Biz.Instance.ChatStatusChanged -= Instance_ChatStatusChanged;
		}
	}
}
