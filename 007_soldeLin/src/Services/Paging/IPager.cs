/*
 * Declares async paging: a first page comes from the search text, and later pages come from a
 * context.
 */
using System.Threading.Tasks;

namespace _soldeLin.Services.Paging
{
    public interface IPager<T>
    {
        Task<PagingResult<T>> GetFirstPage(string searchText);
        Task<PagingResult<T>> GetNextPage(PagingContext context);
    }
}
