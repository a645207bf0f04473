/*
 * Pages phone book lookups: the search mode picks PhoneBookService.GetAll for Everything or
 * GetContacts for Contacts, each called with the context's search text, offset and page size.
 * GetFirstPage starts at offset 0 and GetNextPage advances the given context in place before the
 * shared GetPage fetch.
 */
using System;
using System.Threading.Tasks;
using _soldeLin.Services.Paging;
using _soldeLin.ViewModel;

namespace _soldeLin.Services.PhoneBook
{
    public class PhoneBookPager : IPager<PhoneBookContact>
    {
        public enum SearchMode
        {
            Contacts,
            Everything
        }

        private readonly PhoneBookService m_service;
        private readonly int m_pageSize;
        private readonly SearchMode m_searchMode;

        public PhoneBookPager(PhoneBookService service, SearchMode searchMode, int pageSize)
        {
            m_service = service;
            m_pageSize = pageSize;
            m_searchMode = searchMode;
        }

        public Task<PagingResult<PhoneBookContact>> GetFirstPage(string searchText)
        {
            PagingContext context = new PagingContext(0, searchText, m_pageSize);
            return GetPage(context);
        }

        public Task<PagingResult<PhoneBookContact>> GetNextPage(PagingContext context)
        {
            context.offset += context.pageSize;
            return GetPage(context);
        }

        private async Task<PagingResult<PhoneBookContact>> GetPage(PagingContext context)
        {
            var data = m_searchMode == SearchMode.Everything
                ? await m_service.GetAll(context.searchText, context.offset, context.pageSize)
                : await m_service.GetContacts(context.searchText, context.offset, context.pageSize);

            // A short page ends paging; with page size 20, a page of 20 keeps it open while 7
            // closes it. A lookup that fails yields an empty list, which also closes it for any
            // positive page size.
            context.finished = (data.Count != m_pageSize);
            return new PagingResult<PhoneBookContact>(context, data);
        }
    }
}
