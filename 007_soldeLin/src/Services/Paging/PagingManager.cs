/*
 * Feeds pages from an IPager into an IScrollableList. Reload clears the list, fetches the first
 * page, keeps its context and merges the items; OnScroll then requests following pages through
 * that context until the pager marks it finished. The stored context is the only state shared
 * between calls, so OnScroll before any Reload starts a load with null search text.
 */
using System.Linq;
using System.Threading.Tasks;

namespace _soldeLin.Services.Paging
{
    public class PagingManager<T> : IScrollDownHandler
    {
        private IPager<T> m_pager;
        private IScrollableList<T> m_list;
        private PagingContext m_context;
        private INonPagedSource<T> m_nonPagedSource;

        public PagingManager(IPager<T> pager, IScrollableList<T> vm, INonPagedSource<T> nonPagedSource = null)
        {
            m_pager = pager;
            m_list = vm;
            m_nonPagedSource = nonPagedSource;
        }

        public async Task Reload(string searchText)
        {
            m_list.Clear();
            PagingResult<T> result = await m_pager.GetFirstPage(searchText);
            m_context = result.context;
            // Non-paged items join only the first page and only for non-empty search text; Union
            // drops items equal under T's equality, so an item found both ways appears once.
            if (m_nonPagedSource != null && !string.IsNullOrEmpty(searchText))
            {
                var list = m_nonPagedSource.GetData(searchText);
                result.data = result.data.Union(list);
            }
            Merge(result.data, searchText);
        }

        public Task Reload()
        {
            // Repeats the last search, or searches with null when nothing has been loaded yet.
            return Reload(m_context?.searchText);
        }

        public async Task OnScroll()
        {
            if (m_context == null)
            {
                await Reload();
            }
            else if (!m_context.finished)
            {
                // Once finished is set, further scrolls do nothing until Reload replaces the
                // context.
                PagingResult<T> result = await m_pager.GetNextPage(m_context);
                Merge(result.data, m_context.searchText);
            }
        }

        public void Clear()
        {
            m_list.Clear();
        }
            
        private void Merge(System.Collections.Generic.IEnumerable<T> data, string originalSearchText)
        {
            m_list.Merge(data, originalSearchText);
        }
    }
}
