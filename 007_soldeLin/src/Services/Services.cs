/*
 * Builds the contacts list, phone book and chat services around one client channel and hands out
 * the phone book and chat services. SetChannel later points all three at a replacement channel.
 */
using _soldeLin.MyPhoneClient.Contacts;
using _soldeLin.Services.Chat;
using MyPhoneClientChannelNet.PublicAPI;

namespace _soldeLin.Services
{
    public class Services
    {
        private readonly PhoneBookService phoneBookService;
        private readonly ContactsListService contactsListService;
        private readonly ChatService chatService = new ChatService();

        public Services(IMyPhoneClientChannel channel)
        {
            contactsListService = new ContactsListService(channel);
            // The contacts list service is created first because the phone book service is given
            // it.
            phoneBookService = new PhoneBookService(channel, contactsListService);
            chatService.Channel = channel;
        }

        public PhoneBookService GetPhoneBookService()
        {
            return phoneBookService;
        }

        public ChatService GetChatService()
        {
            return chatService;
        }

        /// <summary>
        /// Updates all three services together so none is left on the previous channel.
        /// </summary>
        public void SetChannel(IMyPhoneClientChannel channel)
        {
            chatService.Channel = channel;
            contactsListService.SetMyphoneChannel(channel);
            phoneBookService.SetChannel(channel);
        }
    }
}
