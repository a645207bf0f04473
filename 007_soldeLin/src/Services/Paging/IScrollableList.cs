/*
 * Declares a clearable list that merges data tagged with its search text, and a scroll handler for
 * reloads and scrolling.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace _soldeLin.Services.Paging
{
    public interface IScrollableList<T>
    {
        void Clear();
        void Merge(IEnumerable<T> data, string originalSearchText);
    }

    interface IScrollDownHandler
    {
        Task Reload(string searchText);
        Task Reload();
        Task OnScroll();
    }
}
