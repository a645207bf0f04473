/*
 * Loads chat history through a client channel. GetChatList refuses to run unless the channel is
 * set and authenticated, then hands the search text, archive flag, offset and count to the current
 * user profile's chat view model; CanPageChats reports the channel's own paging flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using _soldeLin.ViewModel;
using MyPhone.Notifications;
using MyPhoneClientChannelNet.PublicAPI;

namespace _soldeLin.Services.Chat {
    public class ChatService
    {

        public IMyPhoneClientChannel Channel { get; set; }

        public Task<IEnumerable<IChatMessageHistory>> GetChatList(string searchText, bool isArchived, int offset, int count)
        {
            // A null Channel makes this comparison false too, so it throws the same exception.
            if (Channel?.IsAuthenticated != true)
            {
                throw new Exception("connection error");
            }

            IChatMessagesVM chatVM = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ChatMessages;
            return chatVM.LoadChatHistoryMessages(Channel, searchText, isArchived, offset, count);
        }

        public bool CanPageChats()
        {
            return Channel.CanPageChats;
        }

    }
}
