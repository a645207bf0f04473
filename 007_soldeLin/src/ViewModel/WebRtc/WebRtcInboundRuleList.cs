/*
 * Keeps the shared list of WebRTC inbound rules and exposes two commands that use the first
 * enabled rule's call URL. One command sends the URL as a chat message and the other copies it to
 * the clipboard. Edits to Items recompute HasDefaultRule, and the chat status is mirrored from
 * DialPadOperationsVM. Each command's can-execute state is re-evaluated only when one of those
 * tracked values actually changes. The static Instance field holds the one instance, and Dispose
 * detaches the dial-pad subscription made when it is created.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Telerik.Windows.Controls;
using _soldeLin.Collections;
using _soldeLin.Helpers;
using _soldeLin.Helpers.Concurrent;
using _soldeLin.Model;
using MyPhone.Notifications;

namespace _soldeLin.ViewModel.WebRtc
{
    public class WebRtcInboundRuleList : _soldeLin.Helpers.Concurrent.ViewModelBase, IDisposable
    {
        private readonly ValueObservableCollection<WebRtcInboundRule> _items =
            new ValueObservableCollection<WebRtcInboundRule>();

        private DelegateCommand _sendWebRtcLinkViaChat;
        private ChatStatusType _chatStatus = ChatStatusType.Offline;
        private DelegateCommand _copyWebRtcLinkToClipboard;
        private bool _hasDefaultRule;

        /// <summary>
        /// The starting chat status is copied here because the handler only reacts to later
        /// changes.
        /// </summary>
        private WebRtcInboundRuleList()
        {
            DialPadOperationsVM.Instance.PropertyChanged += DialPadOperationsVM_PropertyChanged;
            _chatStatus = DialPadOperationsVM.Instance.ChatStatus;

            // Sending needs both an enabled rule and a chat status other than Offline. Copying
            // needs only the rule.
            _sendWebRtcLinkViaChat = new DelegateCommand(SendWebRtcLinkViaChat, 
                obj => HasDefaultRule && ChatStatus != ChatStatusType.Offline );

            _copyWebRtcLinkToClipboard = new DelegateCommand(CopyWebRtcLinkToClipboard,
                obj => HasDefaultRule);

            _items.CollectionChanged += _items_CollectionChanged;
        }

        private void DialPadOperationsVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ChatStatus")
            {
                ChatStatus = DialPadOperationsVM.Instance.ChatStatus;
            }
        }

        private void Instance_ChatStatusChanged(object sender, ChatStatusEventArgs e)
        {
            ChatStatus = e.ChatStatus;
        }

        /// <summary>
        /// DefaultRule has no backing field, so its change notification is raised by hand whenever
        /// the collection changes.
        /// </summary>
        private void _items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            HasDefaultRule = Items.Any(x => x.IsEnabled);
            OnPropertyChanged(() => DefaultRule);
        }

        public ObservableCollection<WebRtcInboundRule> Items
        {
            get { return _items; }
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

        private ChatStatusType ChatStatus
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
        /// The "default" rule is simply the first enabled one in list order. It is null when no
        /// rule is enabled.
        /// </summary>
        public WebRtcInboundRule DefaultRule
        {
            get { return Items.FirstOrDefault(x => x.IsEnabled); }
        }

        public static readonly WebRtcInboundRuleList Instance = new WebRtcInboundRuleList();

        public System.Windows.Input.ICommand SendWebRtcLinkViaChatCommand
        {
            get { return _sendWebRtcLinkViaChat; }
        }

        /// <summary>
        /// The argument may be a single UserPresenceInfo or a sequence of them. Any other argument
        /// sends nothing.
        /// </summary>
        private void SendWebRtcLinkViaChat(object argument)
        {
            var defaultRule = DefaultRule;
            if (defaultRule != null)
            {
                // The message is the localized ClickURLToMakeWebRtcCall resource, then a space,
                // then the rule's call URL.
                string message = string.Format("{0} {1}", App.Current.TryFindResource("ClickURLToMakeWebRtcCall"), defaultRule.CallUrl);

                var userInfo = argument as UserPresenceInfo;
                if (userInfo != null)
                    ChatMessagesHelper.SendMessage(message, new List<UserPresenceInfo> { userInfo });
                else
                {
                    var userInfos = argument as IEnumerable<UserPresenceInfo>;
                    if (userInfos != null)
                        ChatMessagesHelper.SendMessage(message, userInfos);
                }
            }
        }


        public System.Windows.Input.ICommand CopyWebRtcLinkToClipboardCommand
        {
            get { return _copyWebRtcLinkToClipboard; }
        }

        private void CopyWebRtcLinkToClipboard(object argument)
        {
            var defaultRule = DefaultRule;
            if (defaultRule == null) return;

            ClipboardHelper.SetText(defaultRule.CallUrl);
        }

        #region IDisposable members

        /// <summary>
        /// Detaches the handler attached in the constructor, so the shared dial-pad view model no
        /// longer calls into this list.
        /// </summary>
        public void Dispose()
        {
            DialPadOperationsVM.Instance.PropertyChanged -= DialPadOperationsVM_PropertyChanged;
        }

        #endregion
    }
}
