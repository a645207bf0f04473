/*
 * Declares the chat view model. Channel updates arrive through ProcessUpdate. Conversations are
 * loaded, created, requested, reloaded, scrolled or deleted asynchronously. Messages are fetched
 * in batches by conversation id or sent, and the resulting chat histories are held in an
 * observable collection.
 */
using _soldeLin.Collections;
using _soldeLin.MyPhoneClient.Presence;
using _soldeLin.ViewModel.Chat;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace _soldeLin.ViewModel
{
    public interface IChatMessagesVM : IDisposable
    {
        ValueObservableCollection<IChatMessageHistory> ChatHistory { get; set; }
        bool HasUnreadChatMessages { get; }
        /// <summary>
        /// Pages by offset and count, filtered by search text and by the archived flag.
        /// </summary>
        Task<IEnumerable<IChatMessageHistory>> LoadChatHistoryMessages(IMyPhoneClientChannel channel, string searchText, 
            bool isArchived, int offset, int count);
        Task ProcessUpdate(IMyPhoneClientChannel channel, IExtensible message);
        bool IsMyMessage(ChatMessage message);
        Task SendMessageToMe(string text, string sipFrom);
        bool IsChatInitialized { get; }
        /// <summary>
        /// startFromId may be null, as its nullable type allows.
        /// </summary>
        Task<List<ChatMessage>> GetMessagesBatch(int conversationId, int count, int? startFromId);
        Task DeleteChats(IEnumerable<int> ids);
        Task<IChatMessageHistory> CreateChat(IEnumerable<string> parties);
        IChatMessageHistory GetChat(int conversatioId);
        Task<IChatMessageHistory> RequestChat(int conversatioId);
        Task SendMessage(int conversatioId, string text);
        Task RequestUnreadMessages();
        Task ReloadChats();
        Task ScrollChats();
    }
}
