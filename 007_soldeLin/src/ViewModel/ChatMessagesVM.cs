using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;
using DateTime = System.DateTime;
using _soldeLin.Collections;
using _soldeLin.Interfaces;
using _soldeLin.MyPhoneClient;
using _soldeLin.MyPhoneClient.Presence;
using _soldeLin.ViewModel.Chat;

namespace _soldeLin.ViewModel
{
    /// <summary>
    /// The signed-in user's chats: the list of conversations (newest first, a page at a time from
    /// the server), their messages on demand, and the server's pushes (new messages, removed
    /// conversations) applied as they come. A party is named by its key: the extension number,
    /// with "@bridge" for an extension of a bridged phone system.
    /// </summary>
    public class ChatMessagesVM : BaseNotifyPropertyChanged, IChatMessagesVM
    {
        private const int PageSize = 20;

        private static ChatMessagesVM _instance;

        private readonly string _myNumber;
        private readonly IUserPresenceInfoSource _source;
        private readonly IMyPhoneVM _owner;
        private ValueObservableCollection<IChatMessageHistory> _chatHistory = new ValueObservableCollection<IChatMessageHistory>();
        private string _searchText;
        private bool _isArchived;
        private bool _isChatInitialized;
        private int _localIds;

        public ChatMessagesVM(string myNumber, IUserPresenceInfoSource source, IMyPhoneVM owner)
        {
            _myNumber = myNumber;
            _source = source;
            _owner = owner;
            _instance = this;
        }

        /// <summary>
        /// The chats of the signed-in user (the last one built).
        /// </summary>
        public static ChatMessagesVM Instance
        {
            get { return _instance; }
        }

        public static string BuildPartyFromNumber(string number, string bridgeNumber)
        {
            return string.IsNullOrEmpty(bridgeNumber) ? number : number + "@" + bridgeNumber;
        }

        public static bool IsMyUserPresence(UserPresenceInfo user)
        {
            return _instance != null && user != null && user.ExtensionNumber == _instance._myNumber && string.IsNullOrEmpty(user.BridgeNumber);
        }

        /// <summary>
        /// A chat with one other party that no group of the phone system holds (a SIP address met
        /// in a call).
        /// </summary>
        public static bool IsSingleSipChat(ChatParticipants participants)
        {
            if (participants == null)
                return false;
            var others = participants.Where(x => !IsMyUserPresence(x)).ToList();
            return others.Count == 1 && AllUserPresenceInfoVM.Instance.Get(others[0].UniqueExtensionPath) == null;
        }

        /// <summary>
        /// The name of the bridged phone system, or its number when no bridge of that number is
        /// known.
        /// </summary>
        public string GetRemoteBridgeName(string bridgeNumber)
        {
            var bridge = _owner.GroupsInfo == null ? null : _owner.GroupsInfo.Bridges.FirstOrDefault(x => x.BridgeNumber == bridgeNumber);
            return bridge == null || string.IsNullOrEmpty(bridge.RemoteBridgeName) ? bridgeNumber : bridge.RemoteBridgeName;
        }

        public ValueObservableCollection<IChatMessageHistory> ChatHistory
        {
            get { return _chatHistory; }
            set
            {
                _chatHistory = value;
                OnPropertyChanged("ChatHistory");
                OnPropertyChanged("HasUnreadChatMessages");
            }
        }

        public bool HasUnreadChatMessages
        {
            get { return _chatHistory.Any(x => x.HasUnreadChatMessages); }
        }

        public bool IsChatInitialized
        {
            get { return _isChatInitialized; }
        }

        public bool IsMyMessage(ChatMessage message)
        {
            return message.SenderNumber == _myNumber && string.IsNullOrEmpty(message.SenderBridgeNumber);
        }

        /// <summary>
        /// One page of conversations (with their last messages) matching the search, merged into
        /// the list.
        /// </summary>
        public async Task<IEnumerable<IChatMessageHistory>> LoadChatHistoryMessages(IMyPhoneClientChannel channel, string searchText,
            bool isArchived, int offset, int count)
        {
            _searchText = searchText;
            _isArchived = isArchived;
            var response = await channel.RequestAsync(new RequestMyChatParties
            {
                From = offset,
                Count = count,
                FillParticipants = true,
                IsArchived = isArchived,
                SearchString = searchText
            }) as ResponseMyChatParties;

            var page = new List<IChatMessageHistory>();
            if (response == null)
                return page;

            foreach (var info in response.Participants)
            {
                var history = Merge(info);
                var last = response.LastMessages.FirstOrDefault(x => x.IdConversation == info.IdConversation);
                if (last != null)
                    history.LastMessage = last;
                page.Add(history);
            }
            _isChatInitialized = true;
            OnPropertyChanged("IsChatInitialized");
            OnPropertyChanged("HasUnreadChatMessages");
            return page;
        }

        /// <summary>
        /// A push of the server: new messages (to or from the user), a conversation changed or
        /// removed.
        /// </summary>
        public Task ProcessUpdate(IMyPhoneClientChannel channel, IExtensible message)
        {
            var messages = message as ResponseMyMessages;
            if (messages != null)
            {
                foreach (var chatMessage in messages.Messages)
                    Received(chatMessage);
            }
            else if (message is ResponseConversationInfo)
            {
                var info = ((ResponseConversationInfo)message).Conversation;
                if (info != null)
                    Merge(info);
            }
            else if (message is NotificationConversationRemoved)
            {
                var removed = GetChat(((NotificationConversationRemoved)message).IdConversation ?? 0);
                if (removed != null)
                    _chatHistory.Remove(removed);
            }
            else
            {
                return Task.FromResult(0);
            }
            OnPropertyChanged("HasUnreadChatMessages");
            return Task.FromResult(0);
        }

        /// <summary>
        /// A message that reached the user outside the server (SIP MESSAGE in a call), kept in a
        /// conversation with its sender.
        /// </summary>
        public Task SendMessageToMe(string text, string sipFrom)
        {
            var history = _chatHistory.FirstOrDefault(x => x.Id < 0 && x.Party == sipFrom);
            var message = new ChatMessage
            {
                SenderNumber = sipFrom,
                SenderName = sipFrom,
                Message = text,
                Time = DateTime.UtcNow,
                IsNew = true,
                Party = sipFrom,
                IdConversation = history == null ? --_localIds : history.Id
            };
            Received(message);
            OnPropertyChanged("HasUnreadChatMessages");
            return Task.FromResult(0);
        }

        /// <summary>
        /// count messages of the conversation before startFromId (the newest when null).
        /// </summary>
        public async Task<List<ChatMessage>> GetMessagesBatch(int conversationId, int count, int? startFromId)
        {
            var response = await App.Channel.RequestAsync(new RequestGetMyLastMessages
            {
                IdConversation = conversationId,
                Count = count,
                StartFromId = startFromId
            }) as ResponseMyMessages;
            return response == null ? new List<ChatMessage>() : response.Messages;
        }

        public async Task DeleteChats(IEnumerable<int> ids)
        {
            var request = new RequestDeleteChat();
            request.ConversationIds.AddRange(ids.Select(x => (int?)x));
            var answer = await App.Channel.RequestAsync(request) as ResponseAcknowledge;
            if (answer != null && answer.Success == false)
            {
                Log.Error("Deleting chats failed: {0}", answer.Message);
                return;
            }
            foreach (var history in _chatHistory.Where(x => request.ConversationIds.Contains(x.Id)).ToList())
                _chatHistory.Remove(history);
            OnPropertyChanged("HasUnreadChatMessages");
        }

        /// <summary>
        /// The conversation of the user with these parties (keys), started on the server when new.
        /// </summary>
        public async Task<IChatMessageHistory> CreateChat(IEnumerable<string> parties)
        {
            var response = await App.Channel.RequestAsync(new RequestCreateConversation { Party = string.Join(",", parties) }) as ResponseConversationInfo;
            return response == null || response.Conversation == null ? null : Merge(response.Conversation);
        }

        public IChatMessageHistory GetChat(int conversationId)
        {
            return _chatHistory.FirstOrDefault(x => x.Id == conversationId);
        }

        /// <summary>
        /// The conversation from the list, or from the server when the list does not hold it yet.
        /// </summary>
        public async Task<IChatMessageHistory> RequestChat(int conversationId)
        {
            var history = GetChat(conversationId);
            if (history != null)
                return history;
            var response = await App.Channel.RequestAsync(new RequestCreateConversation { IdConversation = conversationId }) as ResponseConversationInfo;
            return response == null || response.Conversation == null ? null : Merge(response.Conversation);
        }

        public async Task SendMessage(int conversationId, string text)
        {
            var answer = await App.Channel.RequestAsync(new RequestSendChatMessageToConversation { IdConversation = conversationId, Message = text }) as ResponseAcknowledge;
            if (answer != null && answer.Success == false)
                Log.Error("Sending a chat message failed: {0}", answer.Message);
        }

        /// <summary>
        /// The conversation is shown to the user (its window): none of its messages is unread.
        /// </summary>
        public void SetRead(int conversationId)
        {
            var history = GetChat(conversationId);
            if (history == null)
                return;
            history.NewMessagesCount = 0;
            history.HasUnreadChatMessages = false;
            OnPropertyChanged("HasUnreadChatMessages");
        }

        /// <summary>
        /// How many unread messages each conversation has, as the server counts them.
        /// </summary>
        public async Task RequestUnreadMessages()
        {
            var response = await App.Channel.RequestAsync(new RequestUnreadMessagesCount()) as ResponseUnreadMessagesCount;
            if (response == null)
                return;
            foreach (var history in _chatHistory)
            {
                var unread = response.Items.FirstOrDefault(x => x.IdConversation == history.Id);
                history.NewMessagesCount = unread == null ? 0 : unread.Count ?? 0;
                history.HasUnreadChatMessages = history.NewMessagesCount > 0;
            }
            OnPropertyChanged("HasUnreadChatMessages");
        }

        /// <summary>
        /// The list again from its first page, with the last search.
        /// </summary>
        public async Task ReloadChats()
        {
            _chatHistory.Clear();
            await LoadChatHistoryMessages(App.Channel, _searchText, _isArchived, 0, PageSize);
            await RequestUnreadMessages();
        }

        /// <summary>
        /// The next page of the list.
        /// </summary>
        public async Task ScrollChats()
        {
            await LoadChatHistoryMessages(App.Channel, _searchText, _isArchived, _chatHistory.Count, PageSize);
        }

        public void Dispose()
        {
            if (_instance == this)
                _instance = null;
            _chatHistory.Clear();
        }

        private ChatMessageHistory Merge(ChatPartyInfo info)
        {
            var history = GetChat(info.IdConversation ?? 0) as ChatMessageHistory;
            if (history == null)
            {
                history = new ChatMessageHistory(info, _source);
                _chatHistory.Add(history);
            }
            else
            {
                history.Update(info, _source);
            }
            return history;
        }

        /// <summary>
        /// The message becomes the last of its conversation, which moves to the top; a new message
        /// from someone else counts as unread.
        /// </summary>
        private void Received(ChatMessage message)
        {
            int id = message.IdConversation ?? 0;
            var history = GetChat(id);
            if (history == null)
            {
                history = new ChatMessageHistory(id, message.Party, _source);
            }
            else
            {
                _chatHistory.Remove(history);
            }
            _chatHistory.Insert(0, history);
            history.LastMessage = message;
            if (!IsMyMessage(message) && message.IsNew != false)
            {
                history.NewMessagesCount++;
                history.HasUnreadChatMessages = true;
            }
        }
    }
}
