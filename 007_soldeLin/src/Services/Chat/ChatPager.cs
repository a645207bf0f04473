/*
 * Pages through chat history by moving an offset over ChatService.GetChatList, 25 items per
 * request. GetFirstPage builds a context at offset 0, GetNextPage advances the caller's context,
 * and both pass through GetPage, which fetches, marks the context finished and wraps context and
 * data together.
 */
using System.Linq;
using System.Threading.Tasks;
using _soldeLin.Services.Paging;
using _soldeLin.ViewModel;

namespace _soldeLin.Services.Chat {

    public class ChatPager : IPager<IChatMessageHistory>
    {
        private readonly ChatService chatService;
        private readonly int PAGE_SIZE = 25;

        public ChatPager(ChatService chatService)
        {
            this.chatService = chatService;
        }

        public Task<PagingResult<IChatMessageHistory>> GetFirstPage(string searchText) 
        {
            PagingContext context = new PagingContext(0, searchText, PAGE_SIZE);
            return GetPage(context);
        }

        public Task<PagingResult<IChatMessageHistory>> GetNextPage(PagingContext context) 
        {
            // Mutates the caller's context in place, so the context passed in now points at the
            // page being returned.
            context.offset += context.pageSize;
            return GetPage(context);
        }
        
        private async Task<PagingResult<IChatMessageHistory>> GetPage(PagingContext context ) 
        {
            var data = await chatService.GetChatList(context.searchText, false, context.offset, context.pageSize);
            
            // Paging ends on a short page (10 items instead of 25) or when the channel cannot page
            // chats; exactly 25 keeps it open, so one further request may return an empty page.
            context.finished = data.Count() != PAGE_SIZE || !chatService.CanPageChats();
            
            return new PagingResult<IChatMessageHistory>(context, data);
        }
    
    }
}
