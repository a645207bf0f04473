/*
 * Carries the mutable state of one paging run and the page it produced. A pager creates a
 * PagingContext, moves offset forward by pageSize for each later page and sets finished when no
 * more data is expected; PagingResult pairs that same context with the latest items.
 */
namespace _soldeLin.Services.Paging
{
    public class PagingContext
    {
        public int offset;
        public int pageSize;
        public string searchText;
        public bool finished;

        public PagingContext(int offset, string searchText, int pageSize)
        {
            this.offset = offset;
            this.searchText = searchText;
            this.pageSize = pageSize;
        }
    }

    public class PagingResult<T>
    {
        public PagingContext context;
        public System.Collections.Generic.IEnumerable<T> data;

        public PagingResult(PagingContext context, System.Collections.Generic.IEnumerable<T> data)
        {
            this.context = context;
            this.data = data;
        }
    }
}
