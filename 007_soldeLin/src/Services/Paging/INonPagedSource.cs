/*
 * Declares a source that returns all data matching a search text in one call.
 */
using System.Collections.Generic;

namespace _soldeLin.Services.Paging
{
    public interface INonPagedSource<T>
    {
        IEnumerable<T> GetData(string searchText);
    }
}
